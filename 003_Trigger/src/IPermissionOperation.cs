/*
 * Asynchronous permission check: callers await a bool answer for a PermissionCheckerModel request.
 */
using System.Threading.Tasks;

namespace Trigger
{
    public interface IPermissionOperation
    {
        Task<bool> IsPermissionGranted(PermissionCheckerModel permissionCheckerModel);
    }
}
