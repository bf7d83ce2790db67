/*
 * sqlite-net table model with only an auto-incremented integer key.
 */
using SQLite;

namespace SMSConveyPro
{
    public class DB_Group_EXT
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
    }
}
