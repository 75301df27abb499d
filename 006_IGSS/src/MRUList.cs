/*
 * Keeps a most-recently-used list of files, each with a tag, in memory, newest first, and stores
 * it through the reg helpers. The data is kept under registryPath as RecentFileCount plus
 * RecentFilePath1..N and RecentFileTag1..N, numbered from one. readList replaces the memory list
 * and raises ListChangedEvent. The add and remove methods change only memory, so writeList has to
 * be called to save them.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace IGSS
{
    public class MRUItem
    {
        public string File { get; set; }
        public string Tag { get; set; }
    }

    public class MRUList
    {
        public event EventHandler<EventArgs> ListChangedEvent;

        public string registryPath;
        public int maxItemsInList;
        public reg.REGDEST regDest;
        public List<MRUItem> itemList;


        /// <summary>
        /// The constructor's readList runs before anyone can subscribe, so its ListChangedEvent
        /// reaches no handler.
        /// </summary>
        public MRUList(string registryPath, int maxItemsInList, reg.REGDEST regDest)
        {
            this.registryPath = registryPath;
            this.maxItemsInList = maxItemsInList;
            this.regDest = regDest;

            itemList = new List<MRUItem>();

            readList();
        }


        public void readList()
        {
            itemList.Clear();

            int fileCount = reg.myGetPrivateProfileInt(registryPath, "RecentFileCount", 0, regDest);
            for (int i = 0; i < fileCount; i++)
            {
                string keyPath = String.Format("RecentFilePath{0}", i + 1);
                string keyTag = String.Format("RecentFileTag{0}", i + 1);
                string theFile = reg.myGetPrivateProfileString(registryPath, keyPath, "", regDest);
                string theTag = reg.myGetPrivateProfileString(registryPath, keyTag, "", regDest);

                itemList.Add(new MRUItem { File = theFile, Tag = theTag });
            }

            if (null != ListChangedEvent)
            {
                ListChangedEvent(this, new EventArgs());
            }
        }


        /// <summary>
        /// Keys numbered above the new count are not removed, and readList ignores them because it
        /// stops at RecentFileCount.
        /// </summary>
        public void writeList()
        {
            reg.myWritePrivateProfileInt(registryPath, "RecentFileCount", itemList.Count, regDest);

            for (int i = 0; i < itemList.Count; i++)
            {
                string keyPath = String.Format("RecentFilePath{0}", i + 1);
                string keyTag = String.Format("RecentFileTag{0}", i + 1);

                reg.myWritePrivateProfileString(registryPath, keyPath, itemList[i].File, regDest);
                reg.myWritePrivateProfileString(registryPath, keyTag, itemList[i].Tag, regDest);
            }
        }

        private void removeItem(string theFile, bool fireEvent)
        {
            // Walks backwards so that RemoveAt does not shift unvisited entries. The match ignores
            // case and removes every duplicate.
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                if (0 == String.Compare(itemList[i].File ,theFile ,true))
                {
                    itemList.RemoveAt(i);
                }
            }

            if ((true == fireEvent) && (null != ListChangedEvent))
            {
                ListChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Moves an existing file to the front instead of duplicating it, then trims from the end.
        /// With a limit of 3, [A,B,C] plus B gives [B,A,C], and then adding D gives [D,B,A]. A
        /// limit of zero or less leaves the list empty. The inner remove is silent, so each add
        /// raises one event.
        /// </summary>
        private void addItem(MRUItem theItem, bool fireEvent)
        {
            removeItem(theItem.File, false);
            itemList.Insert(0, theItem);

            while (itemList.Count > maxItemsInList)
                itemList.RemoveAt(itemList.Count - 1);

            if ((true == fireEvent) && (null != ListChangedEvent))
            {
                ListChangedEvent(this, new EventArgs());
            }
        }

        public void addItem(MRUItem theItem)
        {
            addItem(theItem, true);
        }

        public void addItem(string theFile, string theTag)
        {
            MRUItem theItem = new MRUItem();
            theItem.File = theFile;
            theItem.Tag = theTag;
            addItem(theItem);
        }

        public void removeItem(string theFile)
        {
            removeItem(theFile, true);
        }



        /// <summary>
        /// Returns the first match, which is the most recent because new items are inserted at
        /// index 0.
        /// </summary>
        public MRUItem getItemFromFile(string theFile, bool ignoreCase)
        {
            foreach (MRUItem val in itemList)
                if (0 == String.Compare(val.File, theFile, ignoreCase))
                    return val;

            return null;
        }


        public string getTagFromFile(string theFile, bool ignoreCase)
        {
            MRUItem theItem = getItemFromFile(theFile, ignoreCase);
            if (null != theItem)
                return theItem.Tag;

            return null;
        }
    }
}
