/*
 * Holds one section and element pairing read from database fields, plus fixed-size slots for data
 * sets, alarm sets and report tags that other code fills by array index. The index constants give
 * the slot positions, and CompareTo lets a list of records be sorted by section and then by
 * element.
 */
using System;

namespace RMS  
{
    class RMSOVERVIEWREC : IComparable<RMSOVERVIEWREC>
    {
/*---------------------------------------------------------------------------*/
        /* array index numbers */
        public const int IDX_ONLINE =0;
        /// <summary>
        /// IDX_ONLINE through IDX_DETAIL run 0 to 4, matching the five-slot ds array.
        /// </summary>
        public const int IDX_COUNT  =0;
        public const int IDX_TOTAL  =1;
        public const int IDX_RED    =2;
        public const int IDX_VAR    =3;
        public const int IDX_DETAIL =4;
        /// <summary>
        /// IDX_PRIO through IDX_TITLE run 0 to 7, matching the eight-slot als and rt arrays, so
        /// these indexes restart at 0.
        /// </summary>
        public const int IDX_PRIO   =0;
        public const int IDX_ALMCNT =1;
        public const int IDX_DURAVG =2;
        public const int IDX_DURMAX =3;
        public const int IDX_DURTOT =4;
        public const int IDX_LOW    =5;
        public const int IDX_HIGH   =6;
        public const int IDX_TITLE  =7;
/*---------------------------------------------------------------------------*/
        // db fields
        public int    sectionID;
        public int    sectSerial;
        public string sectName;
        public int    elmID;
        public int    elmSerial;
        public string elmName;
        // objects to fill
        public RMSdataSet[]  ds;
        public RMSalarmSet[] als;
        public reportTag[]   rt;
/*---------------------------------------------------------------------------*/
        public RMSOVERVIEWREC(int    sectionID,int sectSerial, string sectName,
                                 int elmID, int elmSerial,   string elmName)
        {
            this.sectionID  =sectionID;
            this.sectSerial =sectSerial;
            this.sectName   =sectName;
            this.elmID      =elmID;
            this.elmSerial  =elmSerial;
            this.elmName    =elmName;
            // Array sizes must stay in step with the index constants; every slot starts null until
            // it is filled.
            ds =new RMSdataSet[5];
            als=new RMSalarmSet[8];
            rt =new reportTag[8];
        }
/*---------------------------------------------------------------------------*/
        public int CompareTo(RMSOVERVIEWREC other)
        {
            // Each key is checked only when all earlier keys are equal: sectSerial, then sectName,
            // then elmSerial, then elmName. For example, serials 2 and 2 with names "A" and "B"
            // return a negative value, and the element fields are never compared.
            int rslt =sectSerial.CompareTo(other.sectSerial);
            if(rslt ==0)
            {   // equal sectSerial
                rslt =sectName.CompareTo(other.sectName);
                if(rslt ==0)
                {   // equal sectName
                    rslt =elmSerial.CompareTo(other.elmSerial);
                    if(rslt ==0)
                    {   // equal elmSerial
                        rslt =elmName.CompareTo(other.elmName);
                    }
                }
            }
            return rslt;
        }


/*---------------------------------------------------------------------------*/
    };
}
