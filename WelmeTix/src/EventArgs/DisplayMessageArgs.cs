/*
 * Carries the three strings of a message-box request behind IDisplayMessageArgs: the text, the
 * caption and the caption of its button. Each property is a plain get/set over its own field with
 * no checks, so null or empty values pass through unchanged to whatever reads them.
 */
using System;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
    /// <summary>
    /// Summary description for DisplayMessageArgs
    /// </summary>
    internal class DisplayMessageArgs : IDisplayMessageArgs
    {
        #region Private fields

        private string buttonCaption;
        private string caption;
        private string message;

        #endregion

        #region Public properties

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        public string ButtonCaption
        {
            get
            {
                return buttonCaption;
            }
            set
            {
                buttonCaption = value;
            }
        }
        #endregion
    }
}
