/*
 * Packs a server type, server ID and IGSS object handle into one 64-bit value. The accessors
 * unpack each field with masks and shifts. Equality and hashing compare the whole packed value.
 */
using IGSS;
using System;

namespace RMS
{   
    public struct RMSOBJOAN
    {
        Int64 m_val;

        public RMSOBJOAN(RMSSERVERTYPE serverType, int serverID, IGSS.IGSSOBJOAN oan)
        {
            // Server type goes from bit 48 up, the ID into bits 32–47 and the oan into the low 32
            // bits; for example, type 1, ID 2 and oan 5 give 0x0001000200000005.
            m_val = (((Int64)serverType) << 48) | (((Int64)serverID) << 32) | (UInt32)oan;
        }

        public RMSOBJOAN(IGSSOBJOAN localOan)
        {
            // Leaves the type and ID bits zero, so they read back as 0.
            m_val = (UInt32)localOan;
        }

        /// <summary>
        /// Not equal operator
        /// </summary>
        public static bool operator !=(RMSOBJOAN x, RMSOBJOAN y)
        {
            return !(x.m_val == y.m_val);
        }

        /// <summary>
        /// Equal operator
        /// </summary>
        public static bool operator ==(RMSOBJOAN x, RMSOBJOAN y)
        {
            return (x.m_val == y.m_val);
        }

        public static RMSOBJOAN GetEmpty()
        {
            RMSOBJOAN oan = new RMSOBJOAN();
            oan.m_val = 0;
            return oan;
        }

        public bool isEmpty()
        {
            // A value built from a local oan of zero also counts as empty.
            return m_val == 0;
        }

        public IGSSOBJOAN oan
        {
            get { return (IGSSOBJOAN)(m_val & 0xffffffff); }
        }

        public RMSSERVERTYPE serverType
        {
            get { return (RMSSERVERTYPE)((m_val & 0x00ff000000000000)>>48); }
        }

        public int serverID
        {
            get { return (int)((m_val & 0xffff00000000)>>32); }
        }

        public override bool Equals(Object o)
        {
            // Two values are equal only when all three packed fields match.
            if (o.GetType() != typeof(RMSOBJOAN))
                return false;

            RMSOBJOAN v = (RMSOBJOAN)o;
            return this == v;
        }

        public override int GetHashCode()
        {
            return m_val.GetHashCode();
        }
    }
}
