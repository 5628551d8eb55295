/*
 * Runs a character-creation panel of eight LinkLabel image buttons laid out by
 * InitializeComponent. The constructor builds the controls, switches on buffered custom painting
 * and gives each button its resting "_up" image. Each button then swaps its own BackgroundImage
 * between "_up", "_over" and "_down" images, fetched from the "CharacterCreation" group through
 * Utils.GetImage on every mouse event. Every click plays the same shared sound. The only state
 * kept is each control's current BackgroundImage.
 */
using System;
using System.Windows.Forms;

namespace WelmeTix.Controls {
    public partial class CreateCharacterSettings : UserControl
    {
      public CreateCharacterSettings()
        {
            // Must run first: SetDefaultImages assigns to the button fields, which stay null until
            // InitializeComponent creates them.
            InitializeComponent();
            ReduceFlickering();
            SetDefaultImages();
        }

      private void ReduceFlickering()
      {
          // Painting happens in WM_PAINT only, with background erasing skipped, and is drawn off
          // screen before it is shown, so the frequent image swaps below do not flicker; this adds
          // to the DoubleBuffered flag set in InitializeComponent.
          SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      }

      private void SetDefaultImages()
      {
          // Image file names do not always match the field names: btnGliderValUp uses "slider",
          // btnSuiteValUp "body", btnPantsValUp "legs" and btnHairValUp "hair_style". MouseLeave
          // and MouseUp restore these same "_up" images.
          BackgroundImage = Utils.GetImage("CharacterCreation", "style_bg.png");
          btnCharValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "character_up.png");
          btnFaceValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "face_up.png");
          btnGliderValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "slider_up.png");
          btnSuiteValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "body_up.png");
          btnHairValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "hair_style_up.png");
          btnRandomize.BackgroundImage = Utils.GetImage("CharacterCreation", "randomize_up.png");
          btnBackgroundValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "background_up.png");
          btnPantsValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "legs_up.png");
      }

        /// <summary>
        /// All eight buttons share this handler. It only plays the click sound and changes no
        /// character value.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            Utils.PlaySound(TalsaTo.SharedConst.SOUNDS.BTN_CLICK);
        }

    /// <summary>
    /// Example for this button: pointer enters → slider_over, press → slider_down, release →
    /// slider_up, leave → slider_up. Because MouseUp restores the resting image rather than the
    /// hover one, the hover image only comes back after the pointer leaves and re-enters.
    /// </summary>
    private void btnGliderValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnGliderValUp.BackgroundImage =  Utils.GetImage( "CharacterCreation", "slider_down.png" ); 
    }

    private void btnGliderValUp_MouseEnter(object sender, EventArgs e)
    {
      btnGliderValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "slider_over.png"); 
    }

    private void btnGliderValUp_MouseLeave(object sender, EventArgs e)
    {
      btnGliderValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "slider_up.png"); 
    }

    private void btnGliderValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnGliderValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "slider_up.png"); 
    }

    /// <summary>
    /// The same four-state pattern for btnPantsValUp, using the "legs" images. A new button needs
    /// all four handlers wired in InitializeComponent, or it can get stuck on its hover or pressed
    /// image.
    /// </summary>
    private void btnPantsValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnPantsValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "legs_down.png"); 
    }

    private void btnPantsValUp_MouseEnter(object sender, EventArgs e)
    {
      btnPantsValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "legs_over.png"); 
    }

    private void btnPantsValUp_MouseLeave(object sender, EventArgs e)
    {
      btnPantsValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "legs_up.png"); 
    }

    private void btnPantsValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnPantsValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "legs_up.png"); 
    }

    /// <summary>
    /// Background button: "background_down" while pressed, "background_over" on hover, and
    /// "background_up" on leave or release.
    /// </summary>
    private void btnBackgroundValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnBackgroundValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "background_down.png"); 
    }

    private void btnBackgroundValUp_MouseEnter(object sender, EventArgs e)
    {
      btnBackgroundValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "background_over.png"); 
    }

    private void btnBackgroundValUp_MouseLeave(object sender, EventArgs e)
    {
      btnBackgroundValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "background_up.png"); 
    }

    private void btnBackgroundValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnBackgroundValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "background_up.png"); 
    }

    /// <summary>
    /// btnSuiteValUp cycles the "body" images. Its image base name differs from the field name, so
    /// both must change together.
    /// </summary>
    private void btnSuiteValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnSuiteValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "body_down.png"); 
    }

    private void btnSuiteValUp_MouseEnter(object sender, EventArgs e)
    {
      btnSuiteValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "body_over.png"); 
    }

    private void btnSuiteValUp_MouseLeave(object sender, EventArgs e)
    {
      btnSuiteValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "body_up.png"); 
    }

    private void btnSuiteValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnSuiteValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "body_up.png"); 
    }

    /// <summary>
    /// Randomize button. Its handlers only change its image; the click plays the shared sound
    /// through btn_Click.
    /// </summary>
    private void btnRandomize_MouseDown(object sender, MouseEventArgs e)
    {
      btnRandomize.BackgroundImage = Utils.GetImage("CharacterCreation", "randomize_down.png"); 
    }

    private void btnRandomize_MouseEnter(object sender, EventArgs e)
    {
      btnRandomize.BackgroundImage = Utils.GetImage("CharacterCreation", "randomize_over.png"); 
    }

    private void btnRandomize_MouseLeave(object sender, EventArgs e)
    {
      btnRandomize.BackgroundImage = Utils.GetImage("CharacterCreation", "randomize_up.png"); 
    }

    private void btnRandomize_MouseUp(object sender, MouseEventArgs e)
    {
      btnRandomize.BackgroundImage = Utils.GetImage("CharacterCreation", "randomize_up.png"); 
    }

    /// <summary>
    /// Character button, using the "character" image set. It follows the same enter, down, up,
    /// leave sequence as the others.
    /// </summary>
    private void btnCharValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnCharValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "character_down.png"); 
    }

    private void btnCharValUp_MouseEnter(object sender, EventArgs e)
    {
      btnCharValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "character_over.png"); 
    }

    private void btnCharValUp_MouseLeave(object sender, EventArgs e)
    {
      btnCharValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "character_up.png"); 
    }

    private void btnCharValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnCharValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "character_up.png"); 
    }

    /// <summary>
    /// Face button, using the "face" image set. Leave and release both return it to face_up.
    /// </summary>
    private void btnFaceValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnFaceValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "face_down.png"); 
    }

    private void btnFaceValUp_MouseEnter(object sender, EventArgs e)
    {
      btnFaceValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "face_over.png"); 
    }

    private void btnFaceValUp_MouseLeave(object sender, EventArgs e)
    {
      btnFaceValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "face_up.png"); 
    }

    private void btnFaceValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnFaceValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "face_up.png"); 
    }

    /// <summary>
    /// Hair button, using the "hair_style" images. As with every button here, the file name is
    /// built by appending _up, _over or _down.
    /// </summary>
    private void btnHairValUp_MouseDown(object sender, MouseEventArgs e)
    {
      btnHairValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "hair_style_down.png"); 
    }

    private void btnHairValUp_MouseEnter(object sender, EventArgs e)
    {
      btnHairValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "hair_style_over.png"); 
    }

    private void btnHairValUp_MouseLeave(object sender, EventArgs e)
    {
      btnHairValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "hair_style_up.png"); 
    }

    private void btnHairValUp_MouseUp(object sender, MouseEventArgs e)
    {
      btnHairValUp.BackgroundImage = Utils.GetImage("CharacterCreation", "hair_style_up.png"); 
    }
    }
}
