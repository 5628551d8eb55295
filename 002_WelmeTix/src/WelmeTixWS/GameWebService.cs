using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace WelmeTix.WelmeTixWS
{
    /// <summary>
    /// Proxy of the game's web service (ASMX, namespace http://tempuri.org/): the blocking call of
    /// each operation the client uses.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GameWebServiceSoap", Namespace = Ns)]
    [SoapDocumentService(SoapBindingUse.Literal, SoapParameterStyle.Wrapped)]
    public partial class GameWebService : SoapHttpClientProtocol
    {
        private const string Ns = "http://tempuri.org/";

        public GameWebService()
        {
            this.Url = TalsaTo.Utils.LUNA_WEB_SERVICE_URL;
        }

        #region Public Methods
        [SoapDocumentMethod(Ns + "VersionAuthentication", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool VersionAuthentication(string clientVersion)
        {
            return (bool)this.Invoke("VersionAuthentication", new object[] { clientVersion })[0];
        }

        [SoapDocumentMethod(Ns + "ValidateUser", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int ValidateUser(string user, string password)
        {
            return (int)this.Invoke("ValidateUser", new object[] { user, password })[0];
        }

        [SoapDocumentMethod(Ns + "Login", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string Login(string user, string password)
        {
            return (string)this.Invoke("Login", new object[] { user, password })[0];
        }

        [SoapDocumentMethod(Ns + "GetValidationImage", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetValidationImage(string user)
        {
            return (byte[])this.Invoke("GetValidationImage", new object[] { user })[0];
        }

        [SoapDocumentMethod(Ns + "SaveNewUser", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string SaveNewUser(string user, string password, string verificationText, int gender, int birthYear)
        {
            return (string)this.Invoke("SaveNewUser", new object[] { user, password, verificationText, gender, birthYear })[0];
        }

        [SoapDocumentMethod(Ns + "SaveNewCharacter", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string SaveNewCharacter(string token, string characterName, string charInfoXml)
        {
            return (string)this.Invoke("SaveNewCharacter", new object[] { token, characterName, charInfoXml })[0];
        }

        [SoapDocumentMethod(Ns + "SaveCharacterImages", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SaveCharacterImages(string token, byte[] face, byte[] fullBody)
        {
            return (bool)this.Invoke("SaveCharacterImages", new object[] { token, face, fullBody })[0];
        }

        [SoapDocumentMethod(Ns + "GetUserData", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserData(string token)
        {
            return (string)this.Invoke("GetUserData", new object[] { token })[0];
        }

        [SoapDocumentMethod(Ns + "GetUserDataByCharacterName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetUserDataByCharacterName(string characterName)
        {
            return (string)this.Invoke("GetUserDataByCharacterName", new object[] { characterName })[0];
        }

        [SoapDocumentMethod(Ns + "GetRealmsList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetRealmsList()
        {
            return (string)this.Invoke("GetRealmsList", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetNews", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetNews()
        {
            return (byte[])this.Invoke("GetNews", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetFaceImageByCharName", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public byte[] GetFaceImageByCharName(string characterName)
        {
            return (byte[])this.Invoke("GetFaceImageByCharName", new object[] { characterName })[0];
        }

        [SoapDocumentMethod(Ns + "BuyItems", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int BuyItems(string token, int[] itemIds)
        {
            return (int)this.Invoke("BuyItems", new object[] { token, itemIds })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateCharLook", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool UpdateCharLook(string token, string charInfoXml)
        {
            return (bool)this.Invoke("UpdateCharLook", new object[] { token, charInfoXml })[0];
        }

        [SoapDocumentMethod(Ns + "SaveNewFriend", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool SaveNewFriend(string token, string friendName)
        {
            return (bool)this.Invoke("SaveNewFriend", new object[] { token, friendName })[0];
        }

        [SoapDocumentMethod(Ns + "RemoveFriend", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool RemoveFriend(string token, string friendName)
        {
            return (bool)this.Invoke("RemoveFriend", new object[] { token, friendName })[0];
        }

        [SoapDocumentMethod(Ns + "GetIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string GetIgnoreList(string token)
        {
            return (string)this.Invoke("GetIgnoreList", new object[] { token })[0];
        }

        [SoapDocumentMethod(Ns + "AddToIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool AddToIgnoreList(string token, string name)
        {
            return (bool)this.Invoke("AddToIgnoreList", new object[] { token, name })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateIgnoreList", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public bool UpdateIgnoreList(string token, string ignoreListXml)
        {
            return (bool)this.Invoke("UpdateIgnoreList", new object[] { token, ignoreListXml })[0];
        }

        [SoapDocumentMethod(Ns + "EndGameUpdate", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public int EndGameUpdate(string token, string metricsXml)
        {
            return (int)this.Invoke("EndGameUpdate", new object[] { token, metricsXml })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateAchivments", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateAchivments(string token, string achievementsXml)
        {
            this.Invoke("UpdateAchivments", new object[] { token, achievementsXml });
        }

        [SoapDocumentMethod(Ns + "UpdateOnlineStatus", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateOnlineStatus(string token, bool online)
        {
            this.Invoke("UpdateOnlineStatus", new object[] { token, online });
        }

        [SoapDocumentMethod(Ns + "UpdateUserExperience", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void UpdateUserExperience(string token, string userExperienceXml)
        {
            this.Invoke("UpdateUserExperience", new object[] { token, userExperienceXml });
        }

        [SoapDocumentMethod(Ns + "ReportHardware", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public void ReportHardware(string token, string hardware)
        {
            this.Invoke("ReportHardware", new object[] { token, hardware });
        }
        #endregion
    }
}
