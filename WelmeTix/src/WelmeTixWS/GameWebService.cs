/*
 * Sends each game operation as a document-literal SOAP request to the URL that the constructor
 * sets, and hands back the reply in one of two ways. A blocking method calls Invoke and casts
 * element 0 of the returned array to the result type. An Async method goes through CallAsync,
 * which tags the call with the operation's name; OnCallCompleted reads that name back, wraps the
 * raw results in the matching CompletedEventArgs type and raises the matching event. One
 * operation's name therefore lives in three places: the Invoke string, the CallAsync string and
 * the switch case. Renaming it means changing all three, or async results silently stop arriving.
 */
using System.ComponentModel;
using System.Threading;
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
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GameWebServiceSoap", Namespace = Ns)]
    [SoapDocumentService(SoapBindingUse.Literal, SoapParameterStyle.Wrapped)]
    public partial class GameWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// This prefixes every operation's SoapAction and is the XML namespace of every request and
        /// response element. Changing it changes all operations at once, and the server's namespace
        /// has to match it.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public GameWebService()
        {
            // Every instance, and both the blocking and the async calls, go to this one address. A
            // caller can still set Url on one instance before calling it.
            this.Url = TalsaTo.Utils.LUNA_WEB_SERVICE_URL;
        }

        #region Events
        /// <summary>
        /// These events are raised only for calls made through the Async methods; a blocking call
        /// never raises them. When no handler is attached, the result of that async call, including
        /// any error it carries, is dropped without notice.
        /// </summary>
        public event VersionAuthenticationCompletedEventHandler VersionAuthenticationCompleted;
        public event ValidateUserCompletedEventHandler ValidateUserCompleted;
        public event LoginCompletedEventHandler LoginCompleted;
        public event GetValidationImageCompletedEventHandler GetValidationImageCompleted;
        public event SaveNewUserCompletedEventHandler SaveNewUserCompleted;
        public event SaveNewCharacterCompletedEventHandler SaveNewCharacterCompleted;
        public event SaveCharacterImagesCompletedEventHandler SaveCharacterImagesCompleted;
        public event GetUserDataCompletedEventHandler GetUserDataCompleted;
        public event GetUserDataByCharacterNameCompletedEventHandler GetUserDataByCharacterNameCompleted;
        public event GetRealmsListCompletedEventHandler GetRealmsListCompleted;
        public event GetNewsCompletedEventHandler GetNewsCompleted;
        public event GetFaceImageByCharNameCompletedEventHandler GetFaceImageByCharNameCompleted;
        public event BuyItemsCompletedEventHandler BuyItemsCompleted;
        public event UpdateCharLookCompletedEventHandler UpdateCharLookCompleted;
        public event SaveNewFriendCompletedEventHandler SaveNewFriendCompleted;
        public event RemoveFriendCompletedEventHandler RemoveFriendCompleted;
        public event GetIgnoreListCompletedEventHandler GetIgnoreListCompleted;
        public event AddToIgnoreListCompletedEventHandler AddToIgnoreListCompleted;
        public event UpdateIgnoreListCompletedEventHandler UpdateIgnoreListCompleted;
        public event EndGameUpdateCompletedEventHandler EndGameUpdateCompleted;
        public event UpdateAchivmentsCompletedEventHandler UpdateAchivmentsCompleted;
        public event UpdateOnlineStatusCompletedEventHandler UpdateOnlineStatusCompleted;
        public event UpdateUserExperienceCompletedEventHandler UpdateUserExperienceCompleted;
        public event ReportHardwareCompletedEventHandler ReportHardwareCompleted;
        #endregion

        #region Public Methods
        /// <summary>
        /// Invoke finds this method by the name string it is given and reads this attribute and the
        /// parameter list from it. The string passed to Invoke must therefore equal the C# method
        /// name. The Async variant has no attribute of its own and reuses this one through the same
        /// name.
        /// </summary>
        [SoapDocumentMethod(Ns + "VersionAuthentication", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool VersionAuthentication(string clientVersion)
        {
            // Invoke blocks the calling thread until the reply arrives, and throws on a SOAP fault
            // or a transport failure rather than returning. Called from the UI thread, as
            // ClientMain does during sign-in, the window does not repaint while it waits.
            return (bool)this.Invoke("VersionAuthentication", new object[] { clientVersion })[0];
        }

        public void VersionAuthenticationAsync(string clientVersion)
        {
            // Returns at once; the bool arrives later through VersionAuthenticationCompleted, and
            // only if a handler is attached.
            this.CallAsync("VersionAuthentication", new object[] { clientVersion });
        }

        [SoapDocumentMethod(Ns + "ValidateUser", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int ValidateUser(string user, string password)
        {
            // ClientMain takes -1 as a wrong user name or password and compares any other value
            // against SharedConst.USER_STATE values to choose the next screen.
            return (int)this.Invoke("ValidateUser", new object[] { user, password })[0];
        }

        public void ValidateUserAsync(string user, string password)
        {
            this.CallAsync("ValidateUser", new object[] { user, password });
        }

        [SoapDocumentMethod(Ns + "Login", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string Login(string user, string password)
        {
            // The string returned is the session token that ClientMain keeps and passes as the
            // first argument to the later calls that take one, such as ReportHardware and
            // UpdateOnlineStatus.
            return (string)this.Invoke("Login", new object[] { user, password })[0];
        }

        public void LoginAsync(string user, string password)
        {
            this.CallAsync("Login", new object[] { user, password });
        }

        [SoapDocumentMethod(Ns + "GetValidationImage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetValidationImage(string user)
        {
            // A byte[] result travels as base64 text in the XML reply and comes back here already
            // decoded.
            return (byte[])this.Invoke("GetValidationImage", new object[] { user })[0];
        }

        public void GetValidationImageAsync(string user)
        {
            this.CallAsync("GetValidationImage", new object[] { user });
        }

        [SoapDocumentMethod(Ns + "SaveNewUser", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string SaveNewUser(string user, string password, string verificationText, int gender, int birthYear)
        {
            // The array's order has to match the method's parameter order, because Invoke pairs
            // the values with the parameters by position. Swapping gender and birthYear here would
            // still compile, since both are ints, but would send each value under the other's
            // name.
            return (string)this.Invoke("SaveNewUser", new object[] { user, password, verificationText, gender, birthYear })[0];
        }

        public void SaveNewUserAsync(string user, string password, string verificationText, int gender, int birthYear)
        {
            this.CallAsync("SaveNewUser", new object[] { user, password, verificationText, gender, birthYear });
        }

        [SoapDocumentMethod(Ns + "SaveNewCharacter", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string SaveNewCharacter(string token, string characterName, string charInfoXml)
        {
            // The character's look goes as XML text inside a string parameter, so the SOAP layer
            // treats it as plain text and does not check its content.
            return (string)this.Invoke("SaveNewCharacter", new object[] { token, characterName, charInfoXml })[0];
        }

        public void SaveNewCharacterAsync(string token, string characterName, string charInfoXml)
        {
            this.CallAsync("SaveNewCharacter", new object[] { token, characterName, charInfoXml });
        }

        [SoapDocumentMethod(Ns + "SaveCharacterImages", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SaveCharacterImages(string token, byte[] face, byte[] fullBody)
        {
            // Both images go in one request as base64. Large arrays make the request, and with it
            // the blocking wait, grow in proportion.
            return (bool)this.Invoke("SaveCharacterImages", new object[] { token, face, fullBody })[0];
        }

        public void SaveCharacterImagesAsync(string token, byte[] face, byte[] fullBody)
        {
            this.CallAsync("SaveCharacterImages", new object[] { token, face, fullBody });
        }

        [SoapDocumentMethod(Ns + "GetUserData", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserData(string token)
        {
            return (string)this.Invoke("GetUserData", new object[] { token })[0];
        }

        public void GetUserDataAsync(string token)
        {
            this.CallAsync("GetUserData", new object[] { token });
        }

        [SoapDocumentMethod(Ns + "GetUserDataByCharacterName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserDataByCharacterName(string characterName)
        {
            return (string)this.Invoke("GetUserDataByCharacterName", new object[] { characterName })[0];
        }

        public void GetUserDataByCharacterNameAsync(string characterName)
        {
            this.CallAsync("GetUserDataByCharacterName", new object[] { characterName });
        }

        [SoapDocumentMethod(Ns + "GetRealmsList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetRealmsList()
        {
            // An operation without parameters still needs an empty array here. Invoke pairs each
            // element with a parameter, and zero elements matches zero parameters.
            return (string)this.Invoke("GetRealmsList", new object[0])[0];
        }

        public void GetRealmsListAsync()
        {
            this.CallAsync("GetRealmsList", new object[0]);
        }

        [SoapDocumentMethod(Ns + "GetNews", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetNews()
        {
            return (byte[])this.Invoke("GetNews", new object[0])[0];
        }

        public void GetNewsAsync()
        {
            this.CallAsync("GetNews", new object[0]);
        }

        [SoapDocumentMethod(Ns + "GetFaceImageByCharName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetFaceImageByCharName(string characterName)
        {
            return (byte[])this.Invoke("GetFaceImageByCharName", new object[] { characterName })[0];
        }

        public void GetFaceImageByCharNameAsync(string characterName)
        {
            this.CallAsync("GetFaceImageByCharName", new object[] { characterName });
        }

        [SoapDocumentMethod(Ns + "BuyItems", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int BuyItems(string token, int[] itemIds)
        {
            // The item ids go as one SOAP array in a single request, so several items are bought
            // in one round trip. The int reply is handed back as it is.
            return (int)this.Invoke("BuyItems", new object[] { token, itemIds })[0];
        }

        public void BuyItemsAsync(string token, int[] itemIds)
        {
            this.CallAsync("BuyItems", new object[] { token, itemIds });
        }

        [SoapDocumentMethod(Ns + "UpdateCharLook", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool UpdateCharLook(string token, string charInfoXml)
        {
            return (bool)this.Invoke("UpdateCharLook", new object[] { token, charInfoXml })[0];
        }

        public void UpdateCharLookAsync(string token, string charInfoXml)
        {
            this.CallAsync("UpdateCharLook", new object[] { token, charInfoXml });
        }

        [SoapDocumentMethod(Ns + "SaveNewFriend", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SaveNewFriend(string token, string friendName)
        {
            return (bool)this.Invoke("SaveNewFriend", new object[] { token, friendName })[0];
        }

        public void SaveNewFriendAsync(string token, string friendName)
        {
            this.CallAsync("SaveNewFriend", new object[] { token, friendName });
        }

        [SoapDocumentMethod(Ns + "RemoveFriend", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool RemoveFriend(string token, string friendName)
        {
            return (bool)this.Invoke("RemoveFriend", new object[] { token, friendName })[0];
        }

        public void RemoveFriendAsync(string token, string friendName)
        {
            this.CallAsync("RemoveFriend", new object[] { token, friendName });
        }

        [SoapDocumentMethod(Ns + "GetIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetIgnoreList(string token)
        {
            // The ignore list comes back as one string, and UpdateIgnoreList sends a whole list
            // back the same way. AddToIgnoreList, by contrast, sends a single name.
            return (string)this.Invoke("GetIgnoreList", new object[] { token })[0];
        }

        public void GetIgnoreListAsync(string token)
        {
            this.CallAsync("GetIgnoreList", new object[] { token });
        }

        [SoapDocumentMethod(Ns + "AddToIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool AddToIgnoreList(string token, string name)
        {
            return (bool)this.Invoke("AddToIgnoreList", new object[] { token, name })[0];
        }

        public void AddToIgnoreListAsync(string token, string name)
        {
            this.CallAsync("AddToIgnoreList", new object[] { token, name });
        }

        [SoapDocumentMethod(Ns + "UpdateIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool UpdateIgnoreList(string token, string ignoreListXml)
        {
            return (bool)this.Invoke("UpdateIgnoreList", new object[] { token, ignoreListXml })[0];
        }

        public void UpdateIgnoreListAsync(string token, string ignoreListXml)
        {
            this.CallAsync("UpdateIgnoreList", new object[] { token, ignoreListXml });
        }

        [SoapDocumentMethod(Ns + "EndGameUpdate", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int EndGameUpdate(string token, string metricsXml)
        {
            // The metrics go as XML text, and the server's int reply is returned unchanged.
            return (int)this.Invoke("EndGameUpdate", new object[] { token, metricsXml })[0];
        }

        public void EndGameUpdateAsync(string token, string metricsXml)
        {
            this.CallAsync("EndGameUpdate", new object[] { token, metricsXml });
        }

        [SoapDocumentMethod(Ns + "UpdateAchivments", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateAchivments(string token, string achievementsXml)
        {
            // For void operations the returned array is ignored. The call still waits for the
            // reply, so a fault on the server still throws here.
            this.Invoke("UpdateAchivments", new object[] { token, achievementsXml });
        }

        public void UpdateAchivmentsAsync(string token, string achievementsXml)
        {
            this.CallAsync("UpdateAchivments", new object[] { token, achievementsXml });
        }

        [SoapDocumentMethod(Ns + "UpdateOnlineStatus", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateOnlineStatus(string token, bool online)
        {
            // ClientMain's CloseApplication calls this with false, and then UpdateUserExperience,
            // during exit. Both block until the server answers or the request fails.
            this.Invoke("UpdateOnlineStatus", new object[] { token, online });
        }

        public void UpdateOnlineStatusAsync(string token, bool online)
        {
            this.CallAsync("UpdateOnlineStatus", new object[] { token, online });
        }

        [SoapDocumentMethod(Ns + "UpdateUserExperience", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateUserExperience(string token, string userExperienceXml)
        {
            this.Invoke("UpdateUserExperience", new object[] { token, userExperienceXml });
        }

        public void UpdateUserExperienceAsync(string token, string userExperienceXml)
        {
            this.CallAsync("UpdateUserExperience", new object[] { token, userExperienceXml });
        }

        [SoapDocumentMethod(Ns + "ReportHardware", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void ReportHardware(string token, string hardware)
        {
            this.Invoke("ReportHardware", new object[] { token, hardware });
        }

        public void ReportHardwareAsync(string token, string hardware)
        {
            this.CallAsync("ReportHardware", new object[] { token, hardware });
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Starts the call; OnCallCompleted gets its results on the caller's synchronization context.
        /// The call's state, a new array naming the operation, lets calls overlap (the base class
        /// refuses two outstanding calls with the same state).
        /// </summary>
        private void CallAsync(string methodName, object[] parameters)
        {
            // InvokeAsync captures the synchronization context of the calling thread. When the
            // call starts on a thread that has no context, OnCallCompleted runs on a thread-pool
            // thread instead of the UI thread, and handlers that touch controls must then marshal
            // back themselves.
            this.InvokeAsync(methodName, parameters, new SendOrPostCallback(this.OnCallCompleted), new object[] { methodName });
        }

        /// <summary>Raises the XxxCompleted event of the operation named in the call's state.</summary>
        private void OnCallCompleted(object arg)
        {
            // The base class passes InvokeCompletedEventArgs. Its Results is the same array that
            // Invoke would have returned, and is not read when Error is set or the call was
            // cancelled.
            InvokeCompletedEventArgs e = (InvokeCompletedEventArgs)arg;
            // UserState is the one-element array built in CallAsync, so element 0 is always the
            // operation name given there.
            string methodName = (string)((object[])e.UserState)[0];
            // A name with no case here raises no event at all, so an operation added to the proxy
            // also needs its own case below.
            switch (methodName)
            {
                case "VersionAuthentication":
                    // The userState passed on is null. Handlers therefore cannot tell two
                    // outstanding calls of the same operation apart; the events come in the order
                    // the replies arrive.
                    if (this.VersionAuthenticationCompleted != null)
                        this.VersionAuthenticationCompleted(this, new VersionAuthenticationCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "ValidateUser":
                    // Reading Result on these args calls RaiseExceptionIfNecessary first. That
                    // throws when the call failed or was cancelled, so a handler should check
                    // Error and Cancelled before touching Result.
                    if (this.ValidateUserCompleted != null)
                        this.ValidateUserCompleted(this, new ValidateUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "Login":
                    // The token reaches a handler only through Result. ClientMain uses the
                    // blocking Login instead.
                    if (this.LoginCompleted != null)
                        this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetValidationImage":
                    if (this.GetValidationImageCompleted != null)
                        this.GetValidationImageCompleted(this, new GetValidationImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "SaveNewUser":
                    // The string result is wrapped the same way; the proxy does not parse it.
                    if (this.SaveNewUserCompleted != null)
                        this.SaveNewUserCompleted(this, new SaveNewUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "SaveNewCharacter":
                    // The string that SaveNewCharacter returns reaches the handler through Result,
                    // with no parsing here.
                    if (this.SaveNewCharacterCompleted != null)
                        this.SaveNewCharacterCompleted(this, new SaveNewCharacterCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "SaveCharacterImages":
                    if (this.SaveCharacterImagesCompleted != null)
                        this.SaveCharacterImagesCompleted(this, new SaveCharacterImagesCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetUserData":
                    if (this.GetUserDataCompleted != null)
                        this.GetUserDataCompleted(this, new GetUserDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetUserDataByCharacterName":
                    // This works without a token and is looked up by character name, like
                    // GetFaceImageByCharName below.
                    if (this.GetUserDataByCharacterNameCompleted != null)
                        this.GetUserDataByCharacterNameCompleted(this, new GetUserDataByCharacterNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetRealmsList":
                    if (this.GetRealmsListCompleted != null)
                        this.GetRealmsListCompleted(this, new GetRealmsListCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetNews":
                    if (this.GetNewsCompleted != null)
                        this.GetNewsCompleted(this, new GetNewsCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetFaceImageByCharName":
                    if (this.GetFaceImageByCharNameCompleted != null)
                        this.GetFaceImageByCharNameCompleted(this, new GetFaceImageByCharNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "BuyItems":
                    // The int result of the purchase is cast from element 0 only when a handler
                    // reads Result, so a mismatched reply type shows up there and not here.
                    if (this.BuyItemsCompleted != null)
                        this.BuyItemsCompleted(this, new BuyItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "UpdateCharLook":
                    if (this.UpdateCharLookCompleted != null)
                        this.UpdateCharLookCompleted(this, new UpdateCharLookCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "SaveNewFriend":
                    if (this.SaveNewFriendCompleted != null)
                        this.SaveNewFriendCompleted(this, new SaveNewFriendCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "RemoveFriend":
                    if (this.RemoveFriendCompleted != null)
                        this.RemoveFriendCompleted(this, new RemoveFriendCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "GetIgnoreList":
                    // Like the other string results, the list arrives as one string for the
                    // handler to parse.
                    if (this.GetIgnoreListCompleted != null)
                        this.GetIgnoreListCompleted(this, new GetIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "AddToIgnoreList":
                    if (this.AddToIgnoreListCompleted != null)
                        this.AddToIgnoreListCompleted(this, new AddToIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "UpdateIgnoreList":
                    if (this.UpdateIgnoreListCompleted != null)
                        this.UpdateIgnoreListCompleted(this, new UpdateIgnoreListCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                case "EndGameUpdate":
                    // The int reply to the end-of-game metrics is read back in the same way.
                    if (this.EndGameUpdateCompleted != null)
                        this.EndGameUpdateCompleted(this, new EndGameUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, null));
                    break;
                // Void operations have no typed args class. They raise plain
                // AsyncCompletedEventArgs, which carries only the error and cancellation state,
                // and e.Results is not used.
                case "UpdateAchivments":
                    if (this.UpdateAchivmentsCompleted != null)
                        this.UpdateAchivmentsCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, null));
                    break;
                case "UpdateOnlineStatus":
                    // A handler here sees only whether the status update failed or was cancelled,
                    // since the operation returns no value.
                    if (this.UpdateOnlineStatusCompleted != null)
                        this.UpdateOnlineStatusCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, null));
                    break;
                case "UpdateUserExperience":
                    if (this.UpdateUserExperienceCompleted != null)
                        this.UpdateUserExperienceCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, null));
                    break;
                case "ReportHardware":
                    // The adapter name that ClientMain sends at sign-in goes through the blocking
                    // form, so this event is raised only when ReportHardwareAsync is used.
                    if (this.ReportHardwareCompleted != null)
                        this.ReportHardwareCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, null));
                    break;
            }
        }
        #endregion
    }
}
