/*
 * Callback invoked with the position whose participate control was clicked.
 */
namespace Trigger.Droid
{
    public interface IOnParticipateClickListener
    {
        void OnParticipateClick(int position);
    }
}
