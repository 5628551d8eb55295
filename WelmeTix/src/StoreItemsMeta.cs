/*
 * Describes one store item with eight read-write properties: an id, two file paths, a name, a
 * type, a crystal count, a rank string, and a map from int to string named Achievements. No setter
 * checks its value. Achievements stays null until it is set, and its getter returns the same
 * dictionary object, so any change made through it is seen by every holder of that object.
 */
using System.Collections.Generic;

namespace WelmeTix {
    class StoreItemsMeta{
        private int itemId;
        public int ItemId 
        { 
            get { return itemId; } 
            set { itemId = value; } 
        }
        private string filePath;
        public string FilePath 
        {
            get { return filePath; }
            set { filePath = value; } 
        }
        private string minorFilePath;
        public string MinorFilePath 
        {
            get { return minorFilePath; }
            set { minorFilePath = value; }
        }
        private string itemName;
        public string ItemName 
        {
            get { return itemName; }
            set { itemName = value; } 
        }
        private string itemType;
        public string ItemType 
        {
            get { return itemType; }
            set { itemType = value; } 
        }
        private int crystals;
        public int Crystals 
        {
            get { return crystals; }
            set { crystals = value; } 
        }
        private string rank;
        public string Rank 
        {
            get { return rank; }
            set { rank = value; } 
        }
        private Dictionary<int, string> achievements;
        public Dictionary<int,string> Achievements 
        {
            get { return achievements; }
            set { achievements = value; } 
        }
    }
}
