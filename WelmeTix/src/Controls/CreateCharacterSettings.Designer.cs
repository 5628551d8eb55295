using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls {
    partial class CreateCharacterSettings
    {
      private IContainer components;
      internal LinkLabel btnCharValUp;
      internal LinkLabel btnHairValUp;
      internal LinkLabel btnFaceValUp;
      internal LinkLabel btnSuiteValUp;
      internal LinkLabel btnPantsValUp;
      internal LinkLabel btnGliderValUp;
      internal LinkLabel btnBackgroundValUp;
      internal LinkLabel btnRandomize;

      protected override void Dispose(bool disposing)
      {
          if (disposing && components != null)
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
          btnCharValUp = new LinkLabel();
          btnHairValUp = new LinkLabel();
          btnFaceValUp = new LinkLabel();
          btnSuiteValUp = new LinkLabel();
          btnPantsValUp = new LinkLabel();
          btnGliderValUp = new LinkLabel();
          btnBackgroundValUp = new LinkLabel();
          btnRandomize = new LinkLabel();
          SuspendLayout();
          // 
          // btnCharValUp
          // 
          btnCharValUp.BackColor = Color.DarkGray;
          btnCharValUp.Location = new Point(17, 71);
          btnCharValUp.Margin = new Padding(0);
          btnCharValUp.Name = "btnCharValUp";
          btnCharValUp.Size = new Size(179, 56);
          btnCharValUp.TabIndex = 0;
          btnCharValUp.MouseLeave += new EventHandler(btnCharValUp_MouseLeave);
          btnCharValUp.Click += new EventHandler(btn_Click);
          btnCharValUp.MouseDown += new MouseEventHandler(btnCharValUp_MouseDown);
          btnCharValUp.MouseEnter += new EventHandler(btnCharValUp_MouseEnter);
          btnCharValUp.MouseUp += new MouseEventHandler(btnCharValUp_MouseUp);
          // 
          // btnHairValUp
          // 
          btnHairValUp.BackColor = Color.DarkGray;
          btnHairValUp.Location = new Point(17, 131);
          btnHairValUp.Margin = new Padding(0);
          btnHairValUp.Name = "btnHairValUp";
          btnHairValUp.Size = new Size(179, 56);
          btnHairValUp.TabIndex = 1;
          btnHairValUp.MouseLeave += new EventHandler(btnHairValUp_MouseLeave);
          btnHairValUp.Click += new EventHandler(btn_Click);
          btnHairValUp.MouseDown += new MouseEventHandler(btnHairValUp_MouseDown);
          btnHairValUp.MouseEnter += new EventHandler(btnHairValUp_MouseEnter);
          btnHairValUp.MouseUp += new MouseEventHandler(btnHairValUp_MouseUp);
          // 
          // btnFaceValUp
          // 
          btnFaceValUp.BackColor = Color.DarkGray;
          btnFaceValUp.Location = new Point(17, 191);
          btnFaceValUp.Margin = new Padding(0);
          btnFaceValUp.Name = "btnFaceValUp";
          btnFaceValUp.Size = new Size(179, 56);
          btnFaceValUp.TabIndex = 2;
          btnFaceValUp.MouseLeave += new EventHandler(btnFaceValUp_MouseLeave);
          btnFaceValUp.Click += new EventHandler(btn_Click);
          btnFaceValUp.MouseDown += new MouseEventHandler(btnFaceValUp_MouseDown);
          btnFaceValUp.MouseEnter += new EventHandler(btnFaceValUp_MouseEnter);
          btnFaceValUp.MouseUp += new MouseEventHandler(btnFaceValUp_MouseUp);
          // 
          // btnSuiteValUp
          // 
          btnSuiteValUp.BackColor = Color.DarkGray;
          btnSuiteValUp.Location = new Point(17, 251);
          btnSuiteValUp.Margin = new Padding(0);
          btnSuiteValUp.Name = "btnSuiteValUp";
          btnSuiteValUp.Size = new Size(179, 56);
          btnSuiteValUp.TabIndex = 3;
          btnSuiteValUp.MouseLeave += new EventHandler(btnSuiteValUp_MouseLeave);
          btnSuiteValUp.Click += new EventHandler(btn_Click);
          btnSuiteValUp.MouseDown += new MouseEventHandler(btnSuiteValUp_MouseDown);
          btnSuiteValUp.MouseEnter += new EventHandler(btnSuiteValUp_MouseEnter);
          btnSuiteValUp.MouseUp += new MouseEventHandler(btnSuiteValUp_MouseUp);
          // 
          // btnPantsValUp
          // 
          btnPantsValUp.BackColor = Color.DarkGray;
          btnPantsValUp.Location = new Point(17, 311);
          btnPantsValUp.Margin = new Padding(0);
          btnPantsValUp.Name = "btnPantsValUp";
          btnPantsValUp.Size = new Size(179, 56);
          btnPantsValUp.TabIndex = 4;
          btnPantsValUp.MouseLeave += new EventHandler(btnPantsValUp_MouseLeave);
          btnPantsValUp.Click += new EventHandler(btn_Click);
          btnPantsValUp.MouseDown += new MouseEventHandler(btnPantsValUp_MouseDown);
          btnPantsValUp.MouseEnter += new EventHandler(btnPantsValUp_MouseEnter);
          btnPantsValUp.MouseUp += new MouseEventHandler(btnPantsValUp_MouseUp);
          // 
          // btnGliderValUp
          // 
          btnGliderValUp.BackColor = Color.DarkGray;
          btnGliderValUp.Location = new Point(17, 371);
          btnGliderValUp.Margin = new Padding(0);
          btnGliderValUp.Name = "btnGliderValUp";
          btnGliderValUp.Size = new Size(179, 56);
          btnGliderValUp.TabIndex = 5;
          btnGliderValUp.MouseLeave += new EventHandler(btnGliderValUp_MouseLeave);
          btnGliderValUp.Click += new EventHandler(btn_Click);
          btnGliderValUp.MouseDown += new MouseEventHandler(btnGliderValUp_MouseDown);
          btnGliderValUp.MouseEnter += new EventHandler(btnGliderValUp_MouseEnter);
          btnGliderValUp.MouseUp += new MouseEventHandler(btnGliderValUp_MouseUp);
          // 
          // btnBackgroundValUp
          // 
          btnBackgroundValUp.BackColor = Color.DarkGray;
          btnBackgroundValUp.Location = new Point(17, 431);
          btnBackgroundValUp.Margin = new Padding(0);
          btnBackgroundValUp.Name = "btnBackgroundValUp";
          btnBackgroundValUp.Size = new Size(179, 56);
          btnBackgroundValUp.TabIndex = 6;
          btnBackgroundValUp.MouseLeave += new EventHandler(btnBackgroundValUp_MouseLeave);
          btnBackgroundValUp.Click += new EventHandler(btn_Click);
          btnBackgroundValUp.MouseDown += new MouseEventHandler(btnBackgroundValUp_MouseDown);
          btnBackgroundValUp.MouseEnter += new EventHandler(btnBackgroundValUp_MouseEnter);
          btnBackgroundValUp.MouseUp += new MouseEventHandler(btnBackgroundValUp_MouseUp);
          // 
          // btnRandomize
          // 
          btnRandomize.BackColor = Color.DarkGray;
          btnRandomize.Location = new Point(17, 499);
          btnRandomize.Margin = new Padding(0);
          btnRandomize.Name = "btnRandomize";
          btnRandomize.Size = new Size(180, 45);
          btnRandomize.TabIndex = 7;
          btnRandomize.MouseLeave += new EventHandler(btnRandomize_MouseLeave);
          btnRandomize.Click += new EventHandler(btn_Click);
          btnRandomize.MouseDown += new MouseEventHandler(btnRandomize_MouseDown);
          btnRandomize.MouseEnter += new EventHandler(btnRandomize_MouseEnter);
          btnRandomize.MouseUp += new MouseEventHandler(btnRandomize_MouseUp);
          // 
          // CreateCharacterSettings
          // 
          AutoScaleDimensions = new SizeF(96f, 96f);
          AutoScaleMode = AutoScaleMode.Dpi;
          BackColor = Color.Transparent;
          BackgroundImageLayout = ImageLayout.None;
          Controls.Add(btnRandomize);
          Controls.Add(btnBackgroundValUp);
          Controls.Add(btnGliderValUp);
          Controls.Add(btnPantsValUp);
          Controls.Add(btnSuiteValUp);
          Controls.Add(btnFaceValUp);
          Controls.Add(btnHairValUp);
          Controls.Add(btnCharValUp);
          DoubleBuffered = true;
          Margin = new Padding(0);
          Name = "CreateCharacterSettings";
          Size = new Size(227, 587);
          ResumeLayout(false);
      }
    }
}
