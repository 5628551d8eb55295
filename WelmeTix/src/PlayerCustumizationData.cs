using System.Collections.Generic;

namespace WelmeTix {
    /// <summary>
    /// One player's character look: the character file and each part's file, by part type, as
    /// RealmClient.Addplayer and CreateCharacterView take them.
    /// </summary>
    class PlayerCustumizationData{
        private string characterFile;
        public string CharacterFile 
        { 
            get { return characterFile; } 
            set { characterFile = value; } 
        }
        private Dictionary<string, string> bodyParts;
        public Dictionary<string, string> BodyParts 
        {
            get { return bodyParts; }
            set { bodyParts = value; } 
        }
    }
}
