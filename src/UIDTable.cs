using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// This class manages the UID table for CUI file.
    /// 
    /// It has a bunch of rules that mean that a UID is unique
    /// This means that when we parse in a new CUI, if that UID hasn't been used,
    /// that's what we build
    /// BUT if that item has been parsed and added to our tree it gets a new UID
    /// That item knows what it's UID is. This means that:
    ///     1. WE NEVER USE ANOTHER ITEMS UID
    ///     2. A NEW ITEM GETS THAT ITEMS UID WHEN WE ADD IT.
    /// and since we track our items our items' UID's have to be unique
    /// 
    /// This class makes sure that no one gets a UID they shouldn't have
    /// and it gives new items UID's.
    /// 
    /// </summary>
    internal class UIDTable
    {
        /// <summary>
        /// Table of UID's. 
        /// This means we only have one and searches on uid's are quick
        /// </summary>
        System.Collections.Hashtable m_uidTable = new System.Collections.Hashtable(5000);

        /// <summary>
        /// Used when we want to generate a new UID based on the prefix
        /// This is a table of prefixes. Each item has it's own prefix.
        /// The prefix determines the part of the UID to our right
        /// and this table lets us record our last usage.
        /// This table determines how far to the right we need to go.
        /// </summary>
        System.Collections.Hashtable m_lastIDForPrefixTable = new System.Collections.Hashtable(50);
        /// <summary>
        /// Every string has a unique id as well.
        /// </summary>
        System.Collections.Hashtable m_stringIds = new System.Collections.Hashtable(2000);

        #region Accessors and Modifiers

        /// <summary>
        /// This object lets us find items in the Hash table (UID, item) pairs.
        /// </summary>
        /// <param name="uid">UID of the element we want to find</param>
        /// <returns>matching element or null</returns>
        public CustomizationElement this[string uid]
        {
            // Returns null for an unknown uid because Hashtable indexing does not throw.
            get { return (CustomizationElement) m_uidTable[uid]; }
            // The indexer setter overwrites freely and updates no per-prefix counter.
            set { m_uidTable[uid] = value; }
        }

        /// <summary>
        /// does this uid exists
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool Contains(string uid)
        {
            return m_uidTable.Contains(uid);
        }

        /// <summary>
        /// Remove this item from the table
        /// </summary>
        /// <param name="uid">the UID whose pair we remove</param>
        public void Remove(string uid)
        {
            // Null is skipped because Hashtable.Remove throws on a null key.
            if (uid != null)
                m_uidTable.Remove(uid);
        }

        #endregion

        /// <summary>
        /// If they gave us a UID to start with
        /// make sure it is valid and that
        /// it's unique. 
        /// Otherwise
        /// Make a brand new one
        /// </summary>
        /// 
        /// <param name="proposedUID">The proposed UID</param>
        /// <param name="prefix">The prefix we want to use.</param>
        /// <param name="item">The item that we want to assign this UID to.</param>
        /// <returns>this items UID</returns>
        public string IssueUID(string proposedUID, string prefix, CustomizationElement item)
        {
            // A free proposed id is kept as given; a taken or empty one gets a generated id
            // instead.
            if (proposedUID != null && proposedUID.Length > 0)
            {
                CustomizationElement conflicting = (CustomizationElement) m_uidTable[proposedUID];
                if (conflicting == null)
                {
                    // The numeric suffix of a kept id moves the counter forward, so later
                    // generated ids go past it.
                    int parsedIdNumber = TryParseID(prefix, proposedUID);
                    if (parsedIdNumber >= 0)
                        RecordLastID(prefix, parsedIdNumber);

                    m_uidTable.Add(proposedUID, item);
                    return proposedUID;
                }
                else
                {
                    // The conflicting owner keeps its id, and the new item gets a fresh one.
                    return GenerateNewID(m_uidTable, prefix, item);
                }
            }
            else
                return GenerateNewID(m_uidTable, prefix, item);
        }

        /// <summary>
        /// Tries to extract the number which we think corresponds
        /// to how far to the right we need to go. 
        /// </summary>
        /// 
        /// <param name="prefix">What kind of item is it</param>
        /// <param name="uid">What UID did they ask for</param>
        /// <returns>the number to the right of the uid.</returns>
        private int TryParseID(string prefix, string uid)
        {
            // if the uid is null, this returns -1
            if (uid != null && uid.StartsWith(prefix + "_"))
            {
                int numericSuffix = -1;
                // Parses after the last underscore, so "RBN_0012" gives 12 and "RBN_A_x" gives -1.
                if (int.TryParse(uid.Substring(uid.LastIndexOf('_') + 1), 
                    NumberStyles.Integer, CultureInfo.InvariantCulture, out numericSuffix))
                {
                    return numericSuffix;
                }
                else
                    return -1;
            }
            else
                return -1;
        }

        /// <summary>
        /// This updates the table to contain the number to the right
        /// of the underscore.
        /// </summary>
        /// 
        /// <param name="prefix">The prefix for this piece of text</param>
        /// <param name="number">the number to the right of the underscore</param>
        private void RecordLastID(string prefix, int number)
        {
            // The counter only ever grows; a smaller number leaves it alone.
            if (m_lastIDForPrefixTable[prefix] == null)
                m_lastIDForPrefixTable.Add(prefix, number);
            else
            {
                // if we already have a bigger (to the right)
                // number it stays
                if ((int) m_lastIDForPrefixTable[prefix] < number)
                    m_lastIDForPrefixTable[prefix] = number;
            }
        }

        /// <summary>
        /// Issue a new UID based on the prefix and a number
        /// to the right of the underscore.
        /// </summary>
        /// <param name="idTable">The table we check to see if we have other times with uid's</param>
        /// <param name="prefix">Prefix</param>
        /// <param name="item">The item we want this UID to belong to.</param>
        private string GenerateNewID(System.Collections.Hashtable idTable, string prefix, object item)
        {
            object found = m_lastIDForPrefixTable[prefix];
            int idNumber = 0;

            if (found != null)
            {
                idNumber = (int) found;
            }

            string newID;
            do
            {
                idNumber++;
                // Numbers up to 9998 are padded to 4 digits, e.g. "XLS_0042"; from 9999 the
                // padding is 8, e.g. "XLS_00009999".
                if (idNumber < 9999)
                {
                    newID = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D4}", prefix, idNumber);
                }
                else
                {
                    newID = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D8}", prefix, idNumber);
                }
            } while (idTable[newID] != null);

            // The counter saves the last number issued, and the next call starts one above it.
            m_lastIDForPrefixTable[prefix] = idNumber;

            idTable.Add(newID, item);
            return newID;
        }

        #region Post Processing

        /// <summary>
        /// Make sure our object uses this id as a uid
        /// and make sure we know about it for future new object
        /// generation.
        /// </summary>
        /// <param name="idTable"></param>
        /// <param name="id"></param>
        /// <param name="prefix"></param>
        /// <param name="item"></param>
        /// <param name="allowDuplicates"></param>
        private void PostProcessID(System.Collections.Hashtable idTable, string id, string prefix, object item, bool allowDuplicates)
        {
            if (id == null)
                return;

            int parsedIdNumber = TryParseID(prefix, id);
            if (parsedIdNumber >= 0)
                RecordLastID(prefix, parsedIdNumber);

            object element = idTable[id];
            // Duplicate ids are allowed for strings: the first owner stays in the table and later
            // ones are not added.
            if (element == item || allowDuplicates)
                return;

            // An id already owned by another element is not taken over, but its number is still
            // counted above.
            if (!idTable.ContainsKey(id))
            {
                idTable.Add(id, item);
            }
        }

        public void PostProcessElement(CustomizationElement item)
        {
            PostProcessID(m_uidTable, item.ElementID, item.GetUIDPrefix(), item, false);
        }

        public void PostProcessXlateString(XlateString str)
        {
            if (str == null)
                return;

            // All strings share one prefix (XlateString.Prefix) and counter.
            PostProcessID(m_stringIds, str.UID, XlateString.Prefix, str, true);
        }

        #endregion

        public string IssueStringID(Object xlateString)
        {
            // String ids are always generated and never taken from a proposed value.
            return GenerateNewID(m_stringIds, XlateString.Prefix, xlateString);
        }
    }
}
