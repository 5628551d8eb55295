// Stand-in for the engine side of the native ChatBridge: character views are ids with their
// parts remembered, avatars are blank images, a match is the players it was given and ends on
// Escape or a terminate request. Sound and graphics calls keep their value and play nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;

namespace ChatBridge
{
    public partial class ChatClient
    {
        private static int graphicsLevel;
        private static int nextSoundHandle;

        private readonly Dictionary<int, Dictionary<string, string>> views = new Dictionary<int, Dictionary<string, string>>();
        private int nextViewId = 1;

        public static void SetGraphicsLevel(int level) { graphicsLevel = level; }
        public static int GetGraphicsLevel() { return graphicsLevel; }
        public static int PlayMusic(string name) { return ++nextSoundHandle; }
        public static void StopMusic(int handle) { }
        public static void PlayFXSound(string name) { }

        /// <summary>The views that are open, each with its character and parts.</summary>
        public IDictionary<int, Dictionary<string, string>> CharacterViews { get { return views; } }

        public bool InitCharacterView(IntPtr hWndFocus) { return true; }

        /// <summary>A name of 3 to 16 letters, digits or underscores, starting with a letter.</summary>
        public bool IsNameValid(string name)
        {
            return name != null && Regex.IsMatch(name, "^[A-Za-z][A-Za-z0-9_]{2,15}$");
        }

        public bool SaveAvatar(string bodyFileName, string headFileName, int viewId)
        {
            if (!views.ContainsKey(viewId))
                return false;
            SaveBlank(bodyFileName, 128, 256);
            SaveBlank(headFileName, 64, 64);
            return true;
        }

        private static void SaveBlank(string fileName, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.White);
                bitmap.Save(fileName, ImageFormat.Png);
            }
        }

        public int CreateCharacterView(IntPtr hWnd, string item, string itemType)
        {
            Dictionary<string, string> parts = new Dictionary<string, string>();
            parts[itemType] = item;
            return AddView(parts);
        }

        public int CreateCharacterView(IntPtr hWnd, string character, Dictionary<string, string> bodyparts)
        {
            Dictionary<string, string> parts = new Dictionary<string, string>(bodyparts);
            parts["Character"] = character;
            return AddView(parts);
        }

        public int CreateCharacterView(IntPtr hWnd, string character1st, Dictionary<string, string> bodyparts1st,
            string character2nd, Dictionary<string, string> bodyparts2nd, string character3rd, Dictionary<string, string> bodyparts3rd)
        {
            Dictionary<string, string> parts = new Dictionary<string, string>();
            parts["Character"] = character1st;
            parts["Character2"] = character2nd;
            parts["Character3"] = character3rd;
            return AddView(parts);
        }

        private int AddView(Dictionary<string, string> parts)
        {
            int id = nextViewId++;
            views[id] = parts;
            return id;
        }

        public void DoRender() { }
        public void UpdateCharacterView() { }
        public void TerminateCharacterView() { views.Clear(); }
        public void RemoveAllCharacterViews() { views.Clear(); }
        public void RemoveCharacterView(int view) { views.Remove(view); }

        public void ReplaceBodyPart(int view, string bodypartType, string bodypartFilename)
        {
            if (views.ContainsKey(view))
                views[view][bodypartType] = bodypartFilename;
        }

        public void StartRotate(int view, bool clockwise, float rotateStep, bool keepRotating) { }
        public void StopRotate(int view) { }
    }
}
