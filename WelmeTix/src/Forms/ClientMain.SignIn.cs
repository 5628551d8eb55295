using System.Drawing;
using System.IO;
using WelmeTix.Controls;
using WelmeTix.Interfaces;

namespace WelmeTix.Forms
{
    /// <summary>
    /// Sign-in branches of Start: registration of a new user and creation of the character.
    /// </summary>
    internal partial class ClientMain
    {
        #region Registration

        /// <summary>
        /// Registration screen, prefilled with the launcher's user name and password.
        /// </summary>
        private void ShowRegistration()
        {
            RegistrationControl screen = new RegistrationControl(userName, password);
            screen.onSaveNewUserRequest += new RegistrationControl.SaveNewUserRequest(registration_onSaveNewUserRequest);
            screen.onInputRefused += new RegistrationControl.InputRefused(registration_onInputRefused);
            screen.onVerificationImageRequest += new RegistrationControl.VerificationImageRequest(ShowVerificationImage);
            ShowScreen(screen, false);
            ShowVerificationImage(screen, userName);
        }

        private void ShowVerificationImage(RegistrationControl screen, string name)
        {
            // The stream stays open: GDI+ reads the image from it while it is drawn.
            screen.VerificationImage = Image.FromStream(new MemoryStream(webService.GetValidationImage(name)));
        }

        /// <summary>
        /// A refused registration shows the service's error and a new verification image; a saved
        /// one signs in and goes on to the character creation.
        /// </summary>
        private void registration_onSaveNewUserRequest(RegistrationControl sender, IOnSaveNewUserArgs args)
        {
            string error = webService.SaveNewUser(args.UserName, args.Password, args.VerificationText, args.Gender, args.BirthYear);
            if (error != "")
            {
                ShowMessage(error, "Registration");
                ShowVerificationImage(sender, args.UserName);
                return;
            }
            token = webService.Login(args.UserName, args.Password);
            SendLeftUserExperience();
            ReportHardware();
            ShowCharacterCreation();
        }

        private void registration_onInputRefused(string message)
        {
            ShowMessage(message, "Registration");
        }

        #endregion

        #region Character creation

        private void ShowCharacterCreation()
        {
            CharacterCreationControl screen = new CharacterCreationControl();
            screen.onSaveCharacterRequest += new CharacterCreationControl.SaveCharacterRequest(characterCreation_onSaveCharacterRequest);
            screen.onInputRefused += new CharacterCreationControl.InputRefused(characterCreation_onInputRefused);
            ShowScreen(screen, true);
            screen.InitCharacterCreation();
        }

        /// <summary>
        /// Saves the look (a taken name shows the service's error), then the avatar images, and
        /// enters the realm.
        /// </summary>
        private void characterCreation_onSaveCharacterRequest(CharacterCreationControl sender, string name, string charInfoXml)
        {
            string error = webService.SaveNewCharacter(token, name, charInfoXml);
            if (error != "")
            {
                ShowMessage(error, "Character");
                return;
            }
            string bodyFile = Path.GetTempFileName();
            string headFile = Path.GetTempFileName();
            if (RealmClient.SaveAvatar(bodyFile, headFile, sender.ViewId))
            {
                webService.SaveCharacterImages(token, File.ReadAllBytes(headFile), File.ReadAllBytes(bodyFile));
            }
            File.Delete(bodyFile);
            File.Delete(headFile);
            RealmClient.RemoveCharacterView(sender.ViewId);
            characterName = name;
            EnterRealm();
        }

        private void characterCreation_onInputRefused(string message)
        {
            ShowMessage(message, "Character");
        }

        #endregion
    }
}
