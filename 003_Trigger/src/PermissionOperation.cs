/*
 * Routes a permission check to a per-action handler. A single shared instance, created on first
 * use, holds a dictionary mapping View, Add, Edit and Delete to their handler objects.
 * IsPermissionGranted looks up the handler for the requested action and awaits its answer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Trigger
{
    public class PermissionOperation
    {
        static PermissionOperation _instance;

        /// <summary>
        /// Filled once in the constructor and only read afterwards.
        /// </summary>
        readonly Dictionary<ActionOperation, IPermissionOperation> _permissionOperationList = new Dictionary<ActionOperation, IPermissionOperation>();

        PermissionOperation()
        {
        
            _permissionOperationList.Add(ActionOperation.View, new ViewPermission());
            _permissionOperationList.Add(ActionOperation.Add, new AddPermission());
            _permissionOperationList.Add(ActionOperation.Edit, new EditPermission());
            _permissionOperationList.Add(ActionOperation.Delete, new DeletePermission());
            
        }

        public static PermissionOperation Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PermissionOperation();
                }

                return _instance;
            }
        }

        public async Task<bool> IsPermissionGranted(ActionOperation actionOperation,
            PermissionCheckerModel permissionCheckerModel)
        {
            // An action with no registered handler makes the indexer throw KeyNotFoundException.
            return await _permissionOperationList[actionOperation].IsPermissionGranted(permissionCheckerModel);
        }
    }
}
