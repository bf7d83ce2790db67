/*
 * Callback invoked with the position whose export control was clicked.
 */
namespace Trigger.Droid
{
    public interface IOnExportClickListener
    {
        void OnExportClick(int position);
    }
}
