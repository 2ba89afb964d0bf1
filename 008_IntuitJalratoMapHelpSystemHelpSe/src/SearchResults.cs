/*
 * Defines the result containers the search returns and the search exception types. SearchResults
 * holds a spelling suggestion and a SearchItemLineCollection, and EnquiraResults holds a title,
 * link, description, SearchType and an EnquiraItemLineCollection. Each collection wraps an
 * ArrayList, accepts only its own item type through Add, and enumerates through a private
 * index-based enumerator. HelpSearchException, thrown by SearchEngine, builds on HelpException,
 * while SearchException extends Exception directly.
 */
using System;
using System.Collections;
using Intuit.Jalrato.Map.HelpSystem.HelpDataAccess.Mapping;

namespace Intuit.Jalrato.Map.HelpSystem.HelpSearch
{
    /// <summary>
    /// Summary description for SearchItemLineCollection.
    /// </summary>
    [CLSCompliant(false)]
    public class SearchItemLineCollection : IEnumerable
    {
        ArrayList arrayList;

        public int Count
        {
            get
            {
                return (arrayList.Count);
            }
        }

        public SearchItemLineCollection() 
        {
            arrayList = new ArrayList();
        }

        /// <summary>
        /// Returns the index at which ArrayList.Add stored the item, so the first item gets 0.
        /// </summary>
        public int Add ( SearchLineItem item )
        {
            return arrayList.Add (item);
        }

        public IEnumerator GetEnumerator() 
        {
            return new SearchLineItemEnumerator(arrayList);
        }

        #region SearchLineItemEnumerator
        private class SearchLineItemEnumerator : IEnumerator 
        { 
            private int position;
            private ArrayList myList;

            /// <summary>
            /// Keeps a reference to the collection's own list, not a copy, and MoveNext reads Count
            /// on each call, so items added during enumeration are still reached.
            /// </summary>
            public SearchLineItemEnumerator(ArrayList arrayList) 
            {
                myList = arrayList;
                position = -1;
            } 

            public void Reset() 
            {
                position = -1;
            }

            /// <summary>
            /// Before the first MoveNext, position is -1 and the ArrayList indexer throws
            /// ArgumentOutOfRangeException. Once MoveNext returns false, position stays on the last
            /// index, so Current still returns the last item.
            /// </summary>
            public object Current 
            {
                get 
                {
                    return myList[position];
                }
            }
 
            /// <summary>
            /// With 3 items, position steps -1, 0, 1, 2 and the fourth call returns false; an empty
            /// list returns false at once because -1 &lt; -1 fails.
            /// </summary>
            public bool MoveNext() 
            {
                if (position < myList.Count - 1) 
                {
                    position ++;
                    return true;
                }
                else
                    return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Summary description for EnquiraItemLineCollection.
    /// </summary>
    [CLSCompliant(false)]
    public class EnquiraItemLineCollection : IEnumerable
    {
        ArrayList arrayList;

        public int Count
        {
            get
            {
                return (arrayList.Count);
            }
        }

        public EnquiraItemLineCollection() 
        {
            arrayList = new ArrayList();
        }

        public int Add ( EnquiraLineItem item )
        {
            return arrayList.Add (item);
        }

        public IEnumerator GetEnumerator() 
        {
            return new EnquiraLineItemEnumerator(arrayList);
        }

        #region EnquiraItemLineEnumerator
        /// <summary>
        /// Behaves exactly like SearchLineItemEnumerator, over EnquiraLineItem entries.
        /// </summary>
        private class EnquiraLineItemEnumerator : IEnumerator 
        { 
            private int position;
            private ArrayList myList;

            public EnquiraLineItemEnumerator(ArrayList arrayList) 
            {
                myList = arrayList;
                position = -1;
            } 

            public void Reset() 
            {
                position = -1;
            }

            public object Current 
            {
                get 
                {
                    return myList[position];
                }
            }
 
            public bool MoveNext() 
            {
                if (position < myList.Count - 1) 
                {
                    position ++;
                    return true;
                }
                else
                    return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Summary description for SearchResults.
    /// </summary>
    [CLSCompliant(false)]
    public class SearchResults
    {
        public string suggestedSpelling;
        public SearchItemLineCollection itemList;

        /// <summary>
        /// itemList starts empty so SearchEngine can add hits directly; suggestedSpelling stays
        /// null until set.
        /// </summary>
        public SearchResults() 
        {
            this.itemList = new SearchItemLineCollection();
        }
    }

    /// <summary>
    /// Summary description for SearchException.
    /// </summary>
    public class SearchException : Exception
    {
        public SearchException(string errorText)
            : base(errorText)
        {
        }
    }

    /// <summary>
    /// Summary description for EnquiraResults.
    /// </summary>
    [CLSCompliant(false)]
    public class EnquiraResults 
    {
        public string title;  
        public string link;
        public string description;
        public EnquiraItemLineCollection itemList;
        public SearchType type;

        public EnquiraResults( SearchType type ) 
        {
            // The item list starts empty and the type is fixed by the caller; title, link and
            // description stay null until assigned.
            this.itemList = new EnquiraItemLineCollection();
            this.type = type;
        }
    }

    /// <summary>
    /// Summary description for HelpSearchException.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable()]
    public class HelpSearchException : Intuit.Jalrato.Map.HelpSystem.HelpUtilities.ExceptionHandling.HelpException
    {
        /// <summary>
        /// Private, so any HelpSearchException created outside this class carries at least a
        /// message.
        /// </summary>
        private HelpSearchException()
        {
        }

        public HelpSearchException(String message) : base(message)
        {
        }

        public HelpSearchException(String message, Exception exception) : base(message, exception)
        {
        }

    }

}
