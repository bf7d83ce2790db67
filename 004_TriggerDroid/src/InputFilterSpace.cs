using Android.Text;

using Java.Lang;

namespace Trigger.Droid
{
	public class InputFilterSpace : Java.Lang.Object, IInputFilter
	{
		/// <summary>
		/// Filter the specified source, start, end, dest, dstart and dend.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="start">Start.</param>
		/// <param name="end">End.</param>
		/// <param name="dest">Destination.</param>
		/// <param name="dstart">Dstart.</param>
		/// <param name="dend">Dend.</param>
		public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
		{
			// Rejects an insertion whose first character is whitespace. Only the first character
			// is checked, so "a b" is accepted unchanged.
			if (source.Length() > 0 && Character.IsWhitespace(source.CharAt(0)))
			{
				return new Java.Lang.String(string.Empty);
			}

			return source;
		}

    }
}
