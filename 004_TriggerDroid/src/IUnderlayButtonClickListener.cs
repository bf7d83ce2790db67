/*
 * Callback invoked with the position of a clicked underlay button.
 */
namespace Trigger.Droid
{
    public interface IUnderlayButtonClickListener
    {
        void OnClick(int position);
    }
}
