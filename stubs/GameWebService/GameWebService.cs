// Stands in for the game's web service: the SOAP contract the client's proxy
// (WelmeTix.WelmeTixWS.GameWebService) calls, answered from users.xml and the request.
using System.ServiceModel;
using System.Xml.Linq;

static class Soap
{
    internal const string Ns = "http://tempuri.org/";
}

/// <summary>ASMX-style operations: namespace http://tempuri.org/, action = namespace + operation name.</summary>
[ServiceContract(Namespace = Soap.Ns)]
public interface IGameWebService
{
    [OperationContract(Action = Soap.Ns + "VersionAuthentication")] bool VersionAuthentication(string clientVersion);
    [OperationContract(Action = Soap.Ns + "ValidateUser")] int ValidateUser(string user, string password);
    [OperationContract(Action = Soap.Ns + "Login")] string Login(string user, string password);
    [OperationContract(Action = Soap.Ns + "GetValidationImage")] byte[] GetValidationImage(string user);
    [OperationContract(Action = Soap.Ns + "SaveNewUser")] string SaveNewUser(string user, string password, string verificationText, int gender, int birthYear);
    [OperationContract(Action = Soap.Ns + "SaveNewCharacter")] string SaveNewCharacter(string token, string characterName, string charInfoXml);
    [OperationContract(Action = Soap.Ns + "SaveCharacterImages")] bool SaveCharacterImages(string token, byte[] face, byte[] fullBody);
    [OperationContract(Action = Soap.Ns + "GetUserData")] string GetUserData(string token);
    [OperationContract(Action = Soap.Ns + "GetUserDataByCharacterName")] string GetUserDataByCharacterName(string characterName);
    [OperationContract(Action = Soap.Ns + "GetRealmsList")] string GetRealmsList();
    [OperationContract(Action = Soap.Ns + "GetNews")] byte[] GetNews();
    [OperationContract(Action = Soap.Ns + "GetFaceImageByCharName")] byte[] GetFaceImageByCharName(string characterName);
    [OperationContract(Action = Soap.Ns + "BuyItems")] int BuyItems(string token, int[] itemIds);
    [OperationContract(Action = Soap.Ns + "UpdateCharLook")] bool UpdateCharLook(string token, string charInfoXml);
    [OperationContract(Action = Soap.Ns + "SaveNewFriend")] bool SaveNewFriend(string token, string friendName);
    [OperationContract(Action = Soap.Ns + "RemoveFriend")] bool RemoveFriend(string token, string friendName);
    [OperationContract(Action = Soap.Ns + "GetIgnoreList")] string GetIgnoreList(string token);
    [OperationContract(Action = Soap.Ns + "AddToIgnoreList")] bool AddToIgnoreList(string token, string name);
    [OperationContract(Action = Soap.Ns + "UpdateIgnoreList")] bool UpdateIgnoreList(string token, string ignoreListXml);
    [OperationContract(Action = Soap.Ns + "EndGameUpdate")] int EndGameUpdate(string token, string metricsXml);
    [OperationContract(Action = Soap.Ns + "UpdateAchivments")] void UpdateAchivments(string token, string achievementsXml);
    [OperationContract(Action = Soap.Ns + "UpdateOnlineStatus")] void UpdateOnlineStatus(string token, bool online);
    [OperationContract(Action = Soap.Ns + "UpdateUserExperience")] void UpdateUserExperience(string token, string userExperienceXml);
    [OperationContract(Action = Soap.Ns + "ReportHardware")] void ReportHardware(string token, string hardware);
}

/// <summary>
/// users.xml: &lt;Users&gt;&lt;User name password gender birthYear crystals rank charName online hardware&gt;
/// with CharInfo (once the character exists), Inventory/Item id, Friends/Friend name (character names),
/// IgnoreList/Name value, Achievements/Achievement id, FaceImage and FullBodyImage (base64), UserExperience.
/// The file is read for every call and written after every change; tokens and verification texts live in memory.
/// </summary>
public class GameWebService : IGameWebService
{
    private static readonly string[] Parts = { "type", "hair", "face", "torso", "legs", "glider", "background" };
    private readonly string usersPath, itemsPath, realmIp;
    private readonly int realmPort;
    private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
    private readonly Dictionary<string, string> verificationTexts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private readonly object sync = new object();

    public GameWebService(string dataFolder, string itemsPath, string realmIp, int realmPort)
    {
        this.usersPath = Path.Combine(dataFolder, "users.xml");
        this.itemsPath = itemsPath;
        this.realmIp = realmIp;
        this.realmPort = realmPort;
    }

    #region Sign-in and registration
    /// <summary>The version of WelmeTix.exe.</summary>
    public bool VersionAuthentication(string clientVersion) => clientVersion == "1.0.0.0";

    public int ValidateUser(string user, string password) => Read(root =>
    {
        XElement u = UserByName(root, user);
        if (u == null) return 0;
        if ((string)u.Attribute("password") != password) return -1;
        return u.Element("CharInfo") == null ? 1 : 2;
    });

    public string Login(string user, string password) => Read(root =>
    {
        XElement u = UserByName(root, user);
        if (u == null || (string)u.Attribute("password") != password) return "";
        string token = Guid.NewGuid().ToString("N");
        tokens[token] = (string)u.Attribute("name");
        return token;
    });

    public byte[] GetValidationImage(string user)
    {
        string text = new string(Enumerable.Range(0, 5).Select(i => Images.VerificationChars[Random.Shared.Next(Images.VerificationChars.Length)]).ToArray());
        lock (sync) verificationTexts[user ?? ""] = text;
        return Images.Text(text, 160, 60, 4, true);
    }

    public string SaveNewUser(string user, string password, string verificationText, int gender, int birthYear) => Change(root =>
    {
        if (string.IsNullOrWhiteSpace(user) || string.IsNullOrEmpty(password) || string.IsNullOrWhiteSpace(verificationText))
            return "Please fill in all the fields.";
        if (!verificationTexts.TryGetValue(user, out string text) || !string.Equals(text, verificationText.Trim(), StringComparison.OrdinalIgnoreCase))
            return "The verification text is wrong.";
        if (UserByName(root, user) != null) return "This user name is taken.";
        verificationTexts.Remove(user);
        root.Add(new XElement("User", new XAttribute("name", user), new XAttribute("password", password),
            new XAttribute("gender", gender), new XAttribute("birthYear", birthYear), new XAttribute("crystals", 0), new XAttribute("rank", 1),
            new XElement("Inventory"), new XElement("Friends"), new XElement("IgnoreList"), new XElement("Achievements")));
        return "";
    });

    public string SaveNewCharacter(string token, string characterName, string charInfoXml) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null) return "You are not signed in.";
        if (string.IsNullOrWhiteSpace(characterName)) return "Please choose a character name.";
        XElement other = UserByChar(root, characterName);
        if (other != null && other != u) return "This character name is taken.";
        XElement look = ParseCharInfo(charInfoXml);
        if (look == null) return "The character description is not valid.";
        u.SetAttributeValue("charName", characterName);
        u.SetElementValue("CharInfo", null);
        u.AddFirst(look);
        foreach (string part in Parts.Skip(1)) AddOnce(Child(u, "Inventory"), "Item", "id", (string)look.Attribute(part));
        return "";
    });

    public bool SaveCharacterImages(string token, byte[] face, byte[] fullBody) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null || face == null) return false;
        u.SetElementValue("FaceImage", Convert.ToBase64String(face));
        u.SetElementValue("FullBodyImage", fullBody == null ? null : Convert.ToBase64String(fullBody));
        return true;
    });
    #endregion

    #region User data
    public string GetUserData(string token) => Read(root => UserData(root, UserByToken(root, token)));

    public string GetUserDataByCharacterName(string characterName) => Read(root => UserData(root, UserByChar(root, characterName)));

    public string GetRealmsList() => new XElement("Realms", new XElement("Realm", new XAttribute("ip", realmIp),
        new XAttribute("port", realmPort), new XAttribute("text", "WelmeTix realm"), new XAttribute("isUp", "true"))).ToString(SaveOptions.DisableFormatting);

    public byte[] GetNews() => Images.Text("WELMETIX NEWS", 597, 140, 6, false);

    /// <summary>Empty when the character is unknown or has no face image yet.</summary>
    public byte[] GetFaceImageByCharName(string characterName) => Read(root =>
        Convert.FromBase64String((string)UserByChar(root, characterName)?.Element("FaceImage") ?? ""));

    /// <summary>Items already owned cost nothing; the rest must exist in Items.xml and fit rank, achievements and balance.</summary>
    public int BuyItems(string token, int[] itemIds) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null || itemIds == null) return -1;
        var items = XDocument.Load(itemsPath).Root.Elements("Item").ToList();
        var owned = Child(u, "Inventory").Elements("Item").Select(i => (string)i.Attribute("id")).ToHashSet();
        var achieved = Child(u, "Achievements").Elements("Achievement").Select(a => (string)a.Attribute("id")).ToHashSet();
        var toBuy = itemIds.Select(id => id.ToString()).Distinct().Where(id => !owned.Contains(id)).ToList();
        int balance = Int(u, "crystals"), cost = 0;
        foreach (string id in toBuy)
        {
            XElement item = items.FirstOrDefault(i => (string)i.Attribute("id") == id);
            if (item == null || Int(item, "rank") > Int(u, "rank")
                || item.Elements("Achievements").Elements("Achievement").Any(a => !achieved.Contains((string)a.Attribute("id"))))
                return -1;
            cost += Int(item, "crystals");
        }
        if (cost > balance) return -1;
        u.SetAttributeValue("crystals", balance - cost);
        foreach (string id in toBuy) AddOnce(Child(u, "Inventory"), "Item", "id", id);
        return balance - cost;
    });

    public bool UpdateCharLook(string token, string charInfoXml) => Change(root =>
    {
        XElement u = UserByToken(root, token), look = ParseCharInfo(charInfoXml);
        if (u == null || u.Element("CharInfo") == null || look == null) return false;
        u.Element("CharInfo").ReplaceWith(look);
        return true;
    });

    public int EndGameUpdate(string token, string metricsXml) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null) return -1;
        XElement me = XElement.Parse(metricsXml).Elements("Player").FirstOrDefault(p => Same((string)p.Attribute("name"), (string)u.Attribute("charName")));
        int balance = Int(u, "crystals") + (me == null ? 0 : Int(me, "crystals"));
        u.SetAttributeValue("crystals", balance);
        return balance;
    });

    public void UpdateAchivments(string token, string achievementsXml) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null) return false;
        foreach (XElement a in XElement.Parse(achievementsXml).Elements("Achievement"))
            AddOnce(Child(u, "Achievements"), "Achievement", "id", (string)a.Attribute("id"));
        return true;
    });

    public void UpdateOnlineStatus(string token, bool online) => WithUser(token, u => u.SetAttributeValue("online", online));

    public void UpdateUserExperience(string token, string userExperienceXml) => WithUser(token, u => u.SetElementValue("UserExperience", userExperienceXml));

    public void ReportHardware(string token, string hardware) => WithUser(token, u => u.SetAttributeValue("hardware", hardware));
    #endregion

    #region Friends and ignore list
    /// <summary>Adds a known character, not oneself, to the token's user's friends; adding twice is fine.</summary>
    public bool SaveNewFriend(string token, string friendName) => Change(root =>
    {
        XElement u = UserByToken(root, token), friend = UserByChar(root, friendName);
        if (u == null || friend == null || friend == u) return false;
        AddOnce(Child(u, "Friends"), "Friend", "name", (string)friend.Attribute("charName"));
        return true;
    });

    /// <summary>Removes the friendship in both directions.</summary>
    public bool RemoveFriend(string token, string friendName) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null) return false;
        Child(u, "Friends").Elements("Friend").Where(f => Same((string)f.Attribute("name"), friendName)).Remove();
        UserByChar(root, friendName)?.Element("Friends")?.Elements("Friend").Where(f => Same((string)f.Attribute("name"), (string)u.Attribute("charName"))).Remove();
        return true;
    });

    public string GetIgnoreList(string token) => Read(root =>
    {
        XElement u = UserByToken(root, token);
        return u == null ? "" : new XElement("IgnoreList", Child(u, "IgnoreList").Elements("Name")).ToString(SaveOptions.DisableFormatting);
    });

    public bool AddToIgnoreList(string token, string name) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null || string.IsNullOrWhiteSpace(name)) return false;
        AddOnce(Child(u, "IgnoreList"), "Name", "value", name);
        return true;
    });

    /// <summary>Replaces the whole list with the names in the given IgnoreList XML.</summary>
    public bool UpdateIgnoreList(string token, string ignoreListXml) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u == null) return false;
        var names = XElement.Parse(ignoreListXml).Elements("Name").Select(n => (string)n.Attribute("value")).Where(n => !string.IsNullOrEmpty(n)).ToList();
        Child(u, "IgnoreList").RemoveAll();
        foreach (string n in names) AddOnce(Child(u, "IgnoreList"), "Name", "value", n);
        return true;
    });
    #endregion

    #region Helpers
    private T Read<T>(Func<XElement, T> answer)
    {
        lock (sync) return answer(Load());
    }

    private T Change<T>(Func<XElement, T> answer)
    {
        lock (sync)
        {
            XElement root = Load();
            T result = answer(root);
            root.Save(usersPath);
            return result;
        }
    }

    /// <summary>Changes the token's user, if the token is known.</summary>
    private void WithUser(string token, Action<XElement> change) => Change(root =>
    {
        XElement u = UserByToken(root, token);
        if (u != null) change(u);
        return u != null;
    });

    private XElement Load() => File.Exists(usersPath) ? XElement.Load(usersPath) : new XElement("Users");

    private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    private static int Int(XElement e, string attribute) => int.TryParse((string)e.Attribute(attribute), out int v) ? v : 0;

    private static XElement UserByName(XElement root, string name) => root.Elements("User").FirstOrDefault(u => Same((string)u.Attribute("name"), name));

    private static XElement UserByChar(XElement root, string charName) =>
        root.Elements("User").FirstOrDefault(u => u.Element("CharInfo") != null && Same((string)u.Attribute("charName"), charName));

    private XElement UserByToken(XElement root, string token) =>
        token != null && tokens.TryGetValue(token, out string name) ? UserByName(root, name) : null;

    private static XElement Child(XElement e, string name)
    {
        if (e.Element(name) == null) e.Add(new XElement(name));
        return e.Element(name);
    }

    private static void AddOnce(XElement list, string element, string attribute, string value)
    {
        if (value != null && !list.Elements(element).Any(x => Same((string)x.Attribute(attribute), value)))
            list.Add(new XElement(element, new XAttribute(attribute, value)));
    }

    /// <summary>A CharInfo element with all seven part ids numeric, or null.</summary>
    private static XElement ParseCharInfo(string xml)
    {
        XElement look = XElement.Parse(xml ?? "<none/>");
        look = look.Name == "CharInfo" ? look : look.Element("CharInfo");
        return look != null && Parts.All(p => int.TryParse((string)look.Attribute(p), out _))
            ? new XElement("CharInfo", Parts.Select(p => new XAttribute(p, (string)look.Attribute(p)))) : null;
    }

    /// <summary>The user-data XML of a user who has a character, else "".</summary>
    private static string UserData(XElement root, XElement u)
    {
        if (u == null || u.Element("CharInfo") == null) return "";
        var achievements = Child(u, "Achievements").Elements("Achievement").ToList();
        return new XElement("UserData",
            new XAttribute("charName", (string)u.Attribute("charName")), new XAttribute("crystals", Int(u, "crystals")), new XAttribute("rank", Int(u, "rank")),
            u.Element("CharInfo"),
            new XElement("Inventory", Child(u, "Inventory").Elements("Item")),
            new XElement("Friends", Child(u, "Friends").Elements("Friend").Select(f => new XElement("Friend", f.Attribute("name"),
                new XAttribute("image", (string)UserByChar(root, (string)f.Attribute("name"))?.Element("FaceImage") ?? "")))),
            new XElement("Achievements", achievements.Count == 0 ? new[] { new XElement("Achievement", new XAttribute("id", "noData")) } : achievements),
            new XElement("CharImage", (string)u.Element("FaceImage") ?? "")).ToString(SaveOptions.DisableFormatting);
    }
    #endregion
}
