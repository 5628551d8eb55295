using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace WelmeTix.WelmeTixWS
{
    /// <summary>
    /// Proxy of the game's web service (ASMX, namespace http://tempuri.org/). Each operation has
    /// the blocking call and XxxAsync, which raises XxxCompleted on the caller's synchronization
    /// context (the UI thread when called from it).
    /// </summary>
    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GameWebServiceSoap", Namespace = Ns)]
    public partial class GameWebService : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public GameWebService()
        {
            this.Url = TalsaTo.Utils.LUNA_WEB_SERVICE_URL;
        }

        #region VersionAuthentication
        public event VersionAuthenticationCompletedEventHandler VersionAuthenticationCompleted;

        [SoapDocumentMethod(Ns + "VersionAuthentication", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool VersionAuthentication(string clientVersion)
        {
            return (bool)this.Invoke("VersionAuthentication", new object[] { clientVersion })[0];
        }

        public void VersionAuthenticationAsync(string clientVersion, object userState = null)
        {
            this.CallAsync("VersionAuthentication", new object[] { clientVersion }, userState, e => this.VersionAuthenticationCompleted?.Invoke(this, new VersionAuthenticationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region ValidateUser
        public event ValidateUserCompletedEventHandler ValidateUserCompleted;

        [SoapDocumentMethod(Ns + "ValidateUser", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ValidateUser(string user, string password)
        {
            return (int)this.Invoke("ValidateUser", new object[] { user, password })[0];
        }

        public void ValidateUserAsync(string user, string password, object userState = null)
        {
            this.CallAsync("ValidateUser", new object[] { user, password }, userState, e => this.ValidateUserCompleted?.Invoke(this, new ValidateUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region Login
        public event LoginCompletedEventHandler LoginCompleted;

        [SoapDocumentMethod(Ns + "Login", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Login(string user, string password)
        {
            return (string)this.Invoke("Login", new object[] { user, password })[0];
        }

        public void LoginAsync(string user, string password, object userState = null)
        {
            this.CallAsync("Login", new object[] { user, password }, userState, e => this.LoginCompleted?.Invoke(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetValidationImage
        public event GetValidationImageCompletedEventHandler GetValidationImageCompleted;

        [SoapDocumentMethod(Ns + "GetValidationImage", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetValidationImage(string user)
        {
            return (byte[])this.Invoke("GetValidationImage", new object[] { user })[0];
        }

        public void GetValidationImageAsync(string user, object userState = null)
        {
            this.CallAsync("GetValidationImage", new object[] { user }, userState, e => this.GetValidationImageCompleted?.Invoke(this, new GetValidationImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region SaveNewUser
        public event SaveNewUserCompletedEventHandler SaveNewUserCompleted;

        [SoapDocumentMethod(Ns + "SaveNewUser", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SaveNewUser(string user, string password, string verificationText, int gender, int birthYear)
        {
            return (string)this.Invoke("SaveNewUser", new object[] { user, password, verificationText, gender, birthYear })[0];
        }

        public void SaveNewUserAsync(string user, string password, string verificationText, int gender, int birthYear, object userState = null)
        {
            this.CallAsync("SaveNewUser", new object[] { user, password, verificationText, gender, birthYear }, userState, e => this.SaveNewUserCompleted?.Invoke(this, new SaveNewUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region SaveNewCharacter
        public event SaveNewCharacterCompletedEventHandler SaveNewCharacterCompleted;

        [SoapDocumentMethod(Ns + "SaveNewCharacter", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SaveNewCharacter(string token, string characterName, string charInfoXml)
        {
            return (string)this.Invoke("SaveNewCharacter", new object[] { token, characterName, charInfoXml })[0];
        }

        public void SaveNewCharacterAsync(string token, string characterName, string charInfoXml, object userState = null)
        {
            this.CallAsync("SaveNewCharacter", new object[] { token, characterName, charInfoXml }, userState, e => this.SaveNewCharacterCompleted?.Invoke(this, new SaveNewCharacterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region SaveCharacterImages
        public event SaveCharacterImagesCompletedEventHandler SaveCharacterImagesCompleted;

        [SoapDocumentMethod(Ns + "SaveCharacterImages", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveCharacterImages(string token, byte[] face, byte[] fullBody)
        {
            return (bool)this.Invoke("SaveCharacterImages", new object[] { token, face, fullBody })[0];
        }

        public void SaveCharacterImagesAsync(string token, byte[] face, byte[] fullBody, object userState = null)
        {
            this.CallAsync("SaveCharacterImages", new object[] { token, face, fullBody }, userState, e => this.SaveCharacterImagesCompleted?.Invoke(this, new SaveCharacterImagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetUserData
        public event GetUserDataCompletedEventHandler GetUserDataCompleted;

        [SoapDocumentMethod(Ns + "GetUserData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserData(string token)
        {
            return (string)this.Invoke("GetUserData", new object[] { token })[0];
        }

        public void GetUserDataAsync(string token, object userState = null)
        {
            this.CallAsync("GetUserData", new object[] { token }, userState, e => this.GetUserDataCompleted?.Invoke(this, new GetUserDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetUserDataByCharacterName
        public event GetUserDataByCharacterNameCompletedEventHandler GetUserDataByCharacterNameCompleted;

        [SoapDocumentMethod(Ns + "GetUserDataByCharacterName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetUserDataByCharacterName(string characterName)
        {
            return (string)this.Invoke("GetUserDataByCharacterName", new object[] { characterName })[0];
        }

        public void GetUserDataByCharacterNameAsync(string characterName, object userState = null)
        {
            this.CallAsync("GetUserDataByCharacterName", new object[] { characterName }, userState, e => this.GetUserDataByCharacterNameCompleted?.Invoke(this, new GetUserDataByCharacterNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetRealmsList
        public event GetRealmsListCompletedEventHandler GetRealmsListCompleted;

        [SoapDocumentMethod(Ns + "GetRealmsList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetRealmsList()
        {
            return (string)this.Invoke("GetRealmsList", new object[0])[0];
        }

        public void GetRealmsListAsync(object userState = null)
        {
            this.CallAsync("GetRealmsList", new object[0], userState, e => this.GetRealmsListCompleted?.Invoke(this, new GetRealmsListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetNews
        public event GetNewsCompletedEventHandler GetNewsCompleted;

        [SoapDocumentMethod(Ns + "GetNews", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetNews()
        {
            return (byte[])this.Invoke("GetNews", new object[0])[0];
        }

        public void GetNewsAsync(object userState = null)
        {
            this.CallAsync("GetNews", new object[0], userState, e => this.GetNewsCompleted?.Invoke(this, new GetNewsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetFaceImageByCharName
        public event GetFaceImageByCharNameCompletedEventHandler GetFaceImageByCharNameCompleted;

        [SoapDocumentMethod(Ns + "GetFaceImageByCharName", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] GetFaceImageByCharName(string characterName)
        {
            return (byte[])this.Invoke("GetFaceImageByCharName", new object[] { characterName })[0];
        }

        public void GetFaceImageByCharNameAsync(string characterName, object userState = null)
        {
            this.CallAsync("GetFaceImageByCharName", new object[] { characterName }, userState, e => this.GetFaceImageByCharNameCompleted?.Invoke(this, new GetFaceImageByCharNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region BuyItems
        public event BuyItemsCompletedEventHandler BuyItemsCompleted;

        [SoapDocumentMethod(Ns + "BuyItems", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int BuyItems(string token, int[] itemIds)
        {
            return (int)this.Invoke("BuyItems", new object[] { token, itemIds })[0];
        }

        public void BuyItemsAsync(string token, int[] itemIds, object userState = null)
        {
            this.CallAsync("BuyItems", new object[] { token, itemIds }, userState, e => this.BuyItemsCompleted?.Invoke(this, new BuyItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region UpdateCharLook
        public event UpdateCharLookCompletedEventHandler UpdateCharLookCompleted;

        [SoapDocumentMethod(Ns + "UpdateCharLook", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateCharLook(string token, string charInfoXml)
        {
            return (bool)this.Invoke("UpdateCharLook", new object[] { token, charInfoXml })[0];
        }

        public void UpdateCharLookAsync(string token, string charInfoXml, object userState = null)
        {
            this.CallAsync("UpdateCharLook", new object[] { token, charInfoXml }, userState, e => this.UpdateCharLookCompleted?.Invoke(this, new UpdateCharLookCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region SaveNewFriend
        public event SaveNewFriendCompletedEventHandler SaveNewFriendCompleted;

        [SoapDocumentMethod(Ns + "SaveNewFriend", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveNewFriend(string token, string friendName)
        {
            return (bool)this.Invoke("SaveNewFriend", new object[] { token, friendName })[0];
        }

        public void SaveNewFriendAsync(string token, string friendName, object userState = null)
        {
            this.CallAsync("SaveNewFriend", new object[] { token, friendName }, userState, e => this.SaveNewFriendCompleted?.Invoke(this, new SaveNewFriendCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region RemoveFriend
        public event RemoveFriendCompletedEventHandler RemoveFriendCompleted;

        [SoapDocumentMethod(Ns + "RemoveFriend", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool RemoveFriend(string token, string friendName)
        {
            return (bool)this.Invoke("RemoveFriend", new object[] { token, friendName })[0];
        }

        public void RemoveFriendAsync(string token, string friendName, object userState = null)
        {
            this.CallAsync("RemoveFriend", new object[] { token, friendName }, userState, e => this.RemoveFriendCompleted?.Invoke(this, new RemoveFriendCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region GetIgnoreList
        public event GetIgnoreListCompletedEventHandler GetIgnoreListCompleted;

        [SoapDocumentMethod(Ns + "GetIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetIgnoreList(string token)
        {
            return (string)this.Invoke("GetIgnoreList", new object[] { token })[0];
        }

        public void GetIgnoreListAsync(string token, object userState = null)
        {
            this.CallAsync("GetIgnoreList", new object[] { token }, userState, e => this.GetIgnoreListCompleted?.Invoke(this, new GetIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region AddToIgnoreList
        public event AddToIgnoreListCompletedEventHandler AddToIgnoreListCompleted;

        [SoapDocumentMethod(Ns + "AddToIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool AddToIgnoreList(string token, string name)
        {
            return (bool)this.Invoke("AddToIgnoreList", new object[] { token, name })[0];
        }

        public void AddToIgnoreListAsync(string token, string name, object userState = null)
        {
            this.CallAsync("AddToIgnoreList", new object[] { token, name }, userState, e => this.AddToIgnoreListCompleted?.Invoke(this, new AddToIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region UpdateIgnoreList
        public event UpdateIgnoreListCompletedEventHandler UpdateIgnoreListCompleted;

        [SoapDocumentMethod(Ns + "UpdateIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateIgnoreList(string token, string ignoreListXml)
        {
            return (bool)this.Invoke("UpdateIgnoreList", new object[] { token, ignoreListXml })[0];
        }

        public void UpdateIgnoreListAsync(string token, string ignoreListXml, object userState = null)
        {
            this.CallAsync("UpdateIgnoreList", new object[] { token, ignoreListXml }, userState, e => this.UpdateIgnoreListCompleted?.Invoke(this, new UpdateIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region EndGameUpdate
        public event EndGameUpdateCompletedEventHandler EndGameUpdateCompleted;

        [SoapDocumentMethod(Ns + "EndGameUpdate", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int EndGameUpdate(string token, string metricsXml)
        {
            return (int)this.Invoke("EndGameUpdate", new object[] { token, metricsXml })[0];
        }

        public void EndGameUpdateAsync(string token, string metricsXml, object userState = null)
        {
            this.CallAsync("EndGameUpdate", new object[] { token, metricsXml }, userState, e => this.EndGameUpdateCompleted?.Invoke(this, new EndGameUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region UpdateAchivments
        public event UpdateAchivmentsCompletedEventHandler UpdateAchivmentsCompleted;

        [SoapDocumentMethod(Ns + "UpdateAchivments", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateAchivments(string token, string achievementsXml)
        {
            this.Invoke("UpdateAchivments", new object[] { token, achievementsXml });
        }

        public void UpdateAchivmentsAsync(string token, string achievementsXml, object userState = null)
        {
            this.CallAsync("UpdateAchivments", new object[] { token, achievementsXml }, userState, e => this.UpdateAchivmentsCompleted?.Invoke(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region UpdateOnlineStatus
        public event UpdateOnlineStatusCompletedEventHandler UpdateOnlineStatusCompleted;

        [SoapDocumentMethod(Ns + "UpdateOnlineStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateOnlineStatus(string token, bool online)
        {
            this.Invoke("UpdateOnlineStatus", new object[] { token, online });
        }

        public void UpdateOnlineStatusAsync(string token, bool online, object userState = null)
        {
            this.CallAsync("UpdateOnlineStatus", new object[] { token, online }, userState, e => this.UpdateOnlineStatusCompleted?.Invoke(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region UpdateUserExperience
        public event UpdateUserExperienceCompletedEventHandler UpdateUserExperienceCompleted;

        [SoapDocumentMethod(Ns + "UpdateUserExperience", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UpdateUserExperience(string token, string userExperienceXml)
        {
            this.Invoke("UpdateUserExperience", new object[] { token, userExperienceXml });
        }

        public void UpdateUserExperienceAsync(string token, string userExperienceXml, object userState = null)
        {
            this.CallAsync("UpdateUserExperience", new object[] { token, userExperienceXml }, userState, e => this.UpdateUserExperienceCompleted?.Invoke(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        #region ReportHardware
        public event ReportHardwareCompletedEventHandler ReportHardwareCompleted;

        [SoapDocumentMethod(Ns + "ReportHardware", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ReportHardware(string token, string hardware)
        {
            this.Invoke("ReportHardware", new object[] { token, hardware });
        }

        public void ReportHardwareAsync(string token, string hardware, object userState = null)
        {
            this.CallAsync("ReportHardware", new object[] { token, hardware }, userState, e => this.ReportHardwareCompleted?.Invoke(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState)));
        }
        #endregion

        /// <summary>
        /// Starts the call; done gets its results on the synchronization context of the caller.
        /// A missing userState becomes a fresh object, so calls without one may overlap (the
        /// base class refuses two outstanding calls with the same state, null included).
        /// </summary>
        private void CallAsync(string methodName, object[] parameters, object userState, Action<InvokeCompletedEventArgs> done)
        {
            this.InvokeAsync(methodName, parameters, arg => done((InvokeCompletedEventArgs)arg), userState ?? new object());
        }
    }
}
