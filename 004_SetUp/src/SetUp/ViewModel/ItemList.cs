/*
 * Wraps a list of Item objects as the XML root element Items, with each entry written as an Item
 * element through AllItems. The getter returns a new array copy, so changing that array leaves the
 * list alone; the setter replaces all contents and ignores null.
 */
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SetUp.ViewModel
{
    [XmlRoot("Items")]
    public class ItemList
    {
        private System.Collections.ArrayList _allItems;

        public ItemList()
        {
            _allItems = new System.Collections.ArrayList();
        }
		
        /// <summary>
        /// Counts the stored items without copying them.
        /// </summary>
        public int Size 
        { 
            get
            {
                return _allItems.Count;
            }
        }
		
			
        [XmlElement("Item")]
        public Item[] AllItems
        {
            get
            {
                Item[] allItems = new Item[_allItems.Count];
                _allItems.CopyTo(allItems);
                return allItems;
            }
            set
            {
                if (value != null)
                {
                    Item[] allItems = value;
                    _allItems.Clear();
                    foreach (Item item in allItems)
                    {
                        _allItems.Add(item);
                    }
                }                
            }
        }
 
    }
}
