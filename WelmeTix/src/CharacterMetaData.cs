namespace WelmeTix {
    /// <summary>
    /// Plain holder for one playable character from Characters.xml; every field starts at its
    /// default (0 or null) until set.
    /// </summary>
    class CharacterMetaData{
        private int id;
        public int ID 
        { 
            get { return id; } 
            set { id = value; } 
        }
        private string gender;
        public string Gender 
        {
            get { return gender; }
            set { gender = value; } 
        }
        private string filePath;
        public string FilePath 
        {
            get { return filePath; }
            set { filePath = value; } 
        }
    }
}
