using SQLite;

namespace SMSConveyPro
{
    /// <summary>
    /// One forwarding rule: SMS from ReceivedNo that contain FilterString go to SendNo while
    /// ISActive is "Y". ReceivedNo and FilterString may be empty.
    /// </summary>
    public class DB_Group
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string GroupName { get; set; }

        public string ReceivedNo { get; set; }

        public string SendNo { get; set; }

        public string ISActive { get; set; }

        public string FilterString { get; set; }
    }
}
