using System.CodeDom.Compiler;
using System.ComponentModel;

namespace WelmeTix.WelmeTixWS
{
    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void AddToIgnoreListCompletedEventHandler(object sender, AddToIgnoreListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void BuyItemsCompletedEventHandler(object sender, BuyItemsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void EndGameUpdateCompletedEventHandler(object sender, EndGameUpdateCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetCharacterInventoryCompletedEventHandler(object sender, GetCharacterInventoryCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDbStatusCompletedEventHandler(object sender, GetDbStatusCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetFaceImageByCharNameCompletedEventHandler(object sender, GetFaceImageByCharNameCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetIgnoreListCompletedEventHandler(object sender, GetIgnoreListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetLauncherNewsCompletedEventHandler(object sender, GetLauncherNewsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetNewsCompletedEventHandler(object sender, GetNewsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetPatchListCompletedEventHandler(object sender, GetPatchListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetRealmsListCompletedEventHandler(object sender, GetRealmsListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetUserDataByCharacterNameCompletedEventHandler(object sender, GetUserDataByCharacterNameCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetUserDataCompletedEventHandler(object sender, GetUserDataCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetValidationImageCompletedEventHandler(object sender, GetValidationImageCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void NotifyInstallationCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void QueryServiceShutdownCompletedEventHandler(object sender, QueryServiceShutdownCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void RemoveFriendCompletedEventHandler(object sender, RemoveFriendCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void ReportHardwareCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void ReportServiceStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveCharacterImagesCompletedEventHandler(object sender, SaveCharacterImagesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveNewCharacterCompletedEventHandler(object sender, SaveNewCharacterCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveNewFriendCompletedEventHandler(object sender, SaveNewFriendCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveNewUserCompletedEventHandler(object sender, SaveNewUserCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateAchivmentsCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateCharLookCompletedEventHandler(object sender, UpdateCharLookCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateIgnoreListCompletedEventHandler(object sender, UpdateIgnoreListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateOnlineStatusCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateUserExperienceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void ValidateUserCompletedEventHandler(object sender, ValidateUserCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void VersionAuthenticationCompletedEventHandler(object sender, VersionAuthenticationCompletedEventArgs e);
}
