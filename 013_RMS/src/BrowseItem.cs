/*
 * BrowseItem holds one row of a browse list, built from one of four sources: an IGSS element with
 * an atom, an IGSS element with a data reduction, a foreign SQL data source, or an alarm entry.
 * Each constructor fills its own fields and sets the others to empty strings, empty identifiers or
 * zero enum values.
 */
namespace RMS
{
    public class BrowseItem
    {
        public string showName;
        public string objName;
        public string areaName;
        public string descr;
        public string type;
        public string atomRed;
        public RMSOBJOAN oan;
        public IGSS.ETYPE etype;
        public IGSS.IGSS_ATOMIX atom;
        public IGSS.DR dr;
        public RMSALMNO almno;
        public string almTitle;

        public BrowseItem(RMSconfig conf, int serverIdx, IGSS.Element e, IGSS.IGSS_ATOMIX a)
        {
            this.objName = this.showName = e.name;
            // The area name is looked up in the configuration of the given server, indexed by the
            // element's aix.
            this.areaName = conf[serverIdx].Felms[e.aix].name;
            this.descr = e.description;
            this.type = Utilities.etypeText(e.type);
            this.atomRed = Utilities.atomText(e.type, a);
            // Server index 0 is tagged as the local IGSS server and any other index as a remote
            // one; the element's oan is kept with that index.
            this.oan = new RMSOBJOAN((RMSSERVERTYPE)((serverIdx == 0) ? RMSSERVERTYPE.IGSS_LOCAL : RMSSERVERTYPE.IGSS_REMOTE), serverIdx, e.oan);
            this.etype = e.type;
            this.atom = a;
            this.almno = RMSALMNO.GetEmpty();
            this.almTitle = "";
        }
        /// <summary>
        /// Unlike the atom constructor, atomRed describes the data reduction drm rather than the
        /// atom.
        /// </summary>
        public BrowseItem(RMSconfig conf, int serverIdx, IGSS.Element e, IGSS.IGSS_ATOMIX a, IGSS.DR drm)
        {
            this.objName = e.name;
            this.areaName = conf[serverIdx].Felms[e.aix].name;
            this.descr = e.description;
            this.type = Utilities.etypeText(e.type);
            this.atomRed = Utilities.reductionText(drm);
            // For LREAL elements the atom is shown as a two-digit, one-based suffix, so atom 0 of
            // "Tank" shows as "Tank[01]".
            if(e.type == IGSS.ETYPE.LREAL)
                this.showName = string.Format("{0}[{1:d2}]", e.name, (int)a + 1);       // 0->1, 1->2
            else
                this.showName = e.name;
            this.oan = new RMSOBJOAN((RMSSERVERTYPE)((serverIdx == 0) ? RMSSERVERTYPE.IGSS_LOCAL : RMSSERVERTYPE.IGSS_REMOTE), serverIdx, e.oan);
            this.etype = e.type;
            this.atom = a;
            this.dr = drm;
            this.almno = RMSALMNO.GetEmpty();
            this.almTitle = "";
        }
        public BrowseItem(ForeignDataSource fds)
        {
            this.objName = this.showName = fds.name;
            this.descr = fds.comment;
            this.areaName = "";
            this.type = Utilities.etypeText(fds.fieldType);
            this.etype = fds.fieldType;
            // Foreign sources use server index 0, and the oan slot carries the configuration index
            // derived from the source ID.
            this.oan = new RMSOBJOAN(RMSSERVERTYPE.SQL_FOREIGN, 0, (IGSS.IGSSOBJOAN)ForeignDataSource.confIndexFromID(fds.srcID));
            this.atom = (IGSS.IGSS_ATOMIX)0;
            this.dr = (IGSS.DR)0;
            this.atomRed = "";
            this.almno = RMSALMNO.GetEmpty();
            this.almTitle = "";
        }
        // Alarm list 
        public BrowseItem(int serverIdx, IGSS.IGSSALMNO almno, string almTitle)
        {
            this.objName = this.showName = "";
            this.descr = "";
            this.areaName = "";
            this.type = "";
            this.etype = (IGSS.ETYPE)0;
            this.oan = RMSOBJOAN.GetEmpty();
            this.atom = (IGSS.IGSS_ATOMIX)0;
            this.dr = (IGSS.DR)0;
            this.atomRed = "";
            this.almno = new RMSALMNO(serverIdx, almno);
            this.almTitle = almTitle;
        }
    }   // class BrowseItem
}
