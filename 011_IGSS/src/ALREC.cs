/*
 * ALREC bundles the data of one alarm: its oan and alno, its state, the bMnt flag, the user, time
 * and value for beg, ack and end, the worst value and a note. The copy constructor and clone fill
 * a record by assigning all fifteen fields from another one.
 */
namespace IGSS
{
    public class ALREC 
    {
        public IGSSOBJOAN oan;
        public ALMSTATE state;
        public bool bMnt;
        public IGSSUSER iuBegUser;
        public IGSSUSER iuAckUser;
        public IGSSUSER iuEndUser;
        public IGSSALMNO alno;
        public IGSSTIME beg_time;
        public IGSSTIME ack_time;
        public IGSSTIME end_time;
        public IGSSANAVAL beg_val;
        public IGSSANAVAL ack_val;
        public IGSSANAVAL end_val;
        public IGSSANAVAL worst;
        public int note;

        public ALREC()
        {
        }
        public ALREC(ALREC org)
        {
            clone(org);
        }
        /// <summary>
        /// Assigns every field from src and overwrites all current values; a null src throws
        /// NullReferenceException.
        /// </summary>
        public void clone(ALREC src)
        {
            oan = src.oan;
            state = src.state;
            bMnt = src.bMnt;
            iuBegUser = src.iuBegUser;
            iuAckUser = src.iuAckUser;
            iuEndUser = src.iuEndUser;
            alno = src.alno;
            beg_time = src.beg_time;
            ack_time = src.ack_time;
            end_time = src.end_time;
            beg_val= src.beg_val;
            ack_val = src.ack_val;
            end_val = src.end_val;
            worst = src.worst;
            note = src.note;
        }
    }
}
