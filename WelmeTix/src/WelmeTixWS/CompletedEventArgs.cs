using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace WelmeTix.WelmeTixWS
{
    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class AddToIgnoreListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal AddToIgnoreListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class BuyItemsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal BuyItemsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result { get { this.RaiseExceptionIfNecessary(); return (int)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class EndGameUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal EndGameUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result { get { this.RaiseExceptionIfNecessary(); return (int)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetCharacterInventoryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetCharacterInventoryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetDbStatusCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetDbStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetFaceImageByCharNameCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetFaceImageByCharNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetIgnoreListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetIgnoreListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetLauncherNewsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetLauncherNewsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetNewsCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetNewsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetPatchListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetPatchListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetRealmsListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetRealmsListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetUserDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUserDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetUserDataByCharacterNameCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetUserDataByCharacterNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class GetValidationImageCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal GetValidationImageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public byte[] Result { get { this.RaiseExceptionIfNecessary(); return (byte[])this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class LoginCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal LoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class QueryServiceShutdownCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal QueryServiceShutdownCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class RemoveFriendCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal RemoveFriendCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class SaveCharacterImagesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SaveCharacterImagesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class SaveNewCharacterCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SaveNewCharacterCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class SaveNewFriendCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SaveNewFriendCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class SaveNewUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal SaveNewUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result { get { this.RaiseExceptionIfNecessary(); return (string)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class UpdateCharLookCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal UpdateCharLookCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class UpdateIgnoreListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal UpdateIgnoreListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class ValidateUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal ValidateUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public int Result { get { this.RaiseExceptionIfNecessary(); return (int)this.results[0]; } }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public class VersionAuthenticationCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal VersionAuthenticationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result { get { this.RaiseExceptionIfNecessary(); return (bool)this.results[0]; } }
    }
}
