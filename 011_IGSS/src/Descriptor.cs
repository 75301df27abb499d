namespace IGSS {
    /// <summary>
    /// Active descriptor entry. typix selects which of the three index layouts in the table below
    /// applies to ndix, sdix and fdix.
    /// </summary>
    public class Descriptor {
        public int dix;                     // Descriptor name
        public IGSSOBJOAN poan;             // Parent pic/graf OAN. 0 for schematic
        public bool dsub;                   // Subscript thru indexing
        public int ndix;                    // Number of included descriptors
        public int sdix;                    // Index to first subscript in included descriptor(s)
        public int fdix;                    // Frequency descriptor index
        public int typix;                   // Index to atoms in type descriptor somewhere. I.e. 
        // 1 : One index only
        // 2 : Three indexes (freq. desc. exists)
        // 3 : Three indexes (freq desc. does not exist)
        // NDIX             &SDIX           &FDIX
        // ~~~~             ~~~~~           ~~~~~
        //Big6_1.Val[1]   Big6_1.Val[1]   Big6_1.Val[1]
        //Big6_1          Big6_1.Val[1]   Big6_1.Stat.Bit[1]
        //Big6_1          Dummy_1         Big6_1.Stat.Bit[1]

        public IGSSOBJOAN oan;              // Object name of this active descriptor
        //                                  // In case of included, subscripted c:Big6_1
        public Descriptor() {
        }
    }
}
