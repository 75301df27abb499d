using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Excel.Extensions;
using System.Collections.Generic;

namespace RMS
{
    public class defSheet_sources : defSheet_base
    {
        public const string IDprefix = "SRC";
 
        // The maximum number of columns in the sheet
        private int m_maxCol;

        public Dictionary<string, ForeignDataSource> srcList;

        // Constructor, which loads the source data entirely.
        public defSheet_sources(Excel.Application app, RMSconfig conf, IGSS.dbglog dbg) :
            base("DefineSources", app, conf, dbg, true, IDprefix)
        {
            // The sheet must exist before loadSources reads rows from it.
            prepareSheet();
            loadSources();
        }

        // Create the worksheet and draw all the cells.
        protected override void createWorkSheet()
        {
            base.createWorkSheet();
            
            // Define the columns and their titles;
            int ionCol = 1;
            m_sheet.Cells[4, ionCol++].Value2 = "srcID";
            m_sheet.Cells[4, ionCol++].Value2 = "name";
            m_sheet.Cells[4, ionCol++].Value2 = "comment";
            m_sheet.Cells[4, ionCol++].Value2 = "conStr";
            m_sheet.Cells[4, ionCol++].Value2 = "query";
            m_sheet.Cells[4, ionCol++].Value2 = "dataType";
            m_sheet.Cells[4, ionCol++].Value2 = "isUTC";
            m_sheet.Cells[4, ionCol++].Value2 = "fieldType";
            m_sheet.Cells[4, ionCol++].Value2 = "dataSource";
            m_sheet.Cells[4, ionCol++].Value2 = "period";
            m_sheet.Cells[4, ionCol++].Value2 = "maxDigState";
            m_sheet.Cells[4, ionCol++].Value2 = "testStartTime";
            m_sheet.Cells[4, ionCol++].Value2 = "testEndTime";
            m_sheet.Cells[4, ionCol++].Value2 = "NoTimeStamp";

            // After the last title ionCol is one past the final column, so 15 - 1 = 14 columns.
            m_maxCol = ionCol - 1; // Number of columns in the sheet
        }

        // Load sources from the sheet into memory
        public void loadSources()
        {
            int maxRow = maxDataRows;
            srcList = new Dictionary<string, ForeignDataSource>();
            // Data rows start at row 6 and span maxDataRows rows, so with maxDataRows = 100 rows 6
            // to 105 are read. Row 4 holds the column titles.
            for (int row = 6; row < maxRow + 6; row++)
            {
                ForeignDataSource plant = new ForeignDataSource(m_dbg);
                if (plant.readFromSheet(m_sheet, row, 1) == true)
                {
                    // Dictionary.Add throws on a repeated key, so two rows with the same srcID
                    // abort the load.
                    srcList.Add(plant.srcID, plant);
                }
            }

        }

        // Insert a source and give it a new ID
        public void insertSource(ForeignDataSource src)
        {
            int newRow = findFirstFreeRow();
            // The ID is assigned before the write, so the source keeps its new ID even when the
            // write fails and it is not added to the list.
            src.srcID = getID();
            if (src.writeToSheet(m_sheet, newRow, 1) == true)
            {
                srcList.Add(src.srcID, src);
            }

        }

        // Update a source
        public void updateSource(ForeignDataSource src)
        {
            // The row comes from loadedFromRow, so the source must already have a row in the
            // sheet.
            if (src.writeToSheet(m_sheet, src.loadedFromRow, 1) == true)
            {
                // Removing and re-adding keeps the dictionary entry pointing at the object just
                // written. The entry is replaced only when the sheet write succeeds.
                srcList.Remove(src.srcID);
                srcList.Add(src.srcID, src);
            }

        }

        // Delete a source by clearing its row in the sheet and removing it from memory
        public void deleteSource(string id)
        {
            try
            {
                ForeignDataSource src;
                if (srcList.TryGetValue(id, out src))
                {
                    // The bound 14 matches the fourteen title columns written in createWorkSheet.
                    // It has to change along with them.
                    for (int col = 1; col <= 14; col++)
                    {
                        m_sheet.Cells[src.loadedFromRow, col].Value2 = "";
                    }
                    srcList.Remove(id);
                }
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "defSheet_sources.DeleteSource ID {0}", id);
            }

        }

        // Get data about a particular server
        public ForeignDataSource getServer(string id)
        {
            ForeignDataSource src = null;
 
            // TryGetValue throws on a null key, so a null id returns null instead.
            if(id != null)
            {
                srcList.TryGetValue(id, out src);
            }

            return src;
        }

    }
}
