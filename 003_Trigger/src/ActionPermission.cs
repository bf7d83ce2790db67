/*
 * Describes one permission entry, as received in JSON and stored as a row of the
 * ActionPermissionDetail table; PermissionData in the login response carries a list of these under
 * each action.
 */
using Newtonsoft.Json;
using SQLite;
using System;

namespace Trigger
{
    [Table("ActionPermissionDetail")]
    public class ActionPermission
    {
        /// <summary>
        /// Marked Ignore, so the id exists only in JSON and is never stored; the table therefore
        /// declares no primary key of its own.
        /// </summary>
        [Ignore]
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// ActionId and Actions have no JsonProperty, so Json.NET uses the property names
        /// themselves and matches them case-insensitively when reading.
        /// </summary>
        [Column("ActionId")]
        public int ActionId { get; set; }

        [Column("Actions")]
        public string Actions { get; set; }

        [JsonProperty("dimensionId"), Column("DimensionId")]
        public int DimensionId { get; set; }

        [JsonProperty("dimensionType"), Column("DimensionType")]
        public string DimensionType { get; set; }

        [JsonProperty("dimensionValueid"), Column("DimensionValueId")]
        public int DimensionValueId { get; set; }

        [JsonProperty("dimensionValues"), Column("DimensionValues")]
        public string DimensionValues { get; set; }

        [JsonProperty("canView"), Column("CanView")]
        public Boolean CanView { get; set; }

        [JsonProperty("canAdd"), Column("CanAdd")]
        public Boolean CanAdd { get; set; }

        [JsonProperty("canEdit"), Column("CanEdit")]
        public Boolean CanEdit { get; set; }

        [JsonProperty("canDelete"), Column("CanDelete")]
        public Boolean CanDelete { get; set; }

        [Ignore] [JsonProperty("createdBy")]
        public Int32 CreatedBy { get; set; }

        [Ignore] [JsonProperty("result")]
        public Int32 Result { get; set; }

        [Ignore] [JsonProperty("managerId")]
        public Int32 ManagerId { get; set; }
    }
}
