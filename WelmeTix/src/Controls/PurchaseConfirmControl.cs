/*
 * Shows a purchase confirmation panel for store items and reports whether the user confirms or
 * cancels. Each item becomes one row of icon, name and price in a grid. Items in the valid list
 * are shown in black and their crystal prices are added to a running total. Items in the not-valid
 * list are shown in red and left out of the total. The total is compared with the crystal balance
 * to show the balance after purchase, or to disable OK when the balance is short.
 * CurrentCrystalCount has to be set before either item list, because only a list assignment
 * recomputes the totals.
 */
namespace WelmeTix.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class PurchaseConfirmControl : UserControl
	{
		/// <summary>
		/// Raised with no arguments by both the Cancel button and the close link.
		/// </summary>
		internal delegate void BtnCancelClick();

		/// <summary>
		/// The argument is the accumulated total of the valid items only.
		/// </summary>
		internal delegate void BtnOkClick(int total);

		/// <summary>
		/// Nothing in this class assigns this field, so Dispose passes only to the base.
		/// </summary>
		private IContainer components;

		private System.Windows.Forms.Label lblCaption;

		private System.Windows.Forms.LinkLabel btnCloseDialog;

		internal System.Windows.Forms.Button btnOK;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Panel newGamePanel;

		private System.Windows.Forms.TableLayoutPanel itemsDetailTable;

		private System.Windows.Forms.TableLayoutPanel itemsConfirmTable;

		private System.Windows.Forms.TableLayoutPanel itemsPriceTable;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.Label lblAfterBuyCaption;

		private System.Windows.Forms.Label lblCurrentBalance;

		private System.Windows.Forms.Label lblTotalCost;

		private System.Windows.Forms.Label lblAfterBuyTotal;

		/// <summary>
		/// Backing field for CurrentCrystalCount; the setter also writes it into lblCurrentBalance.
		/// </summary>
		private int currentCrystalCount;

		private List<StoreItemsMeta> notValidItems;

		/// <summary>
		/// Running sum of the Crystals of valid items. It is never reset, so each non-null
		/// ValidItemsList assignment adds to it again.
		/// </summary>
		private int total;

		private List<StoreItemsMeta> validItemsList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCloseDialog = new System.Windows.Forms.LinkLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.newGamePanel = new System.Windows.Forms.Panel();
			this.itemsConfirmTable = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.itemsPriceTable = new System.Windows.Forms.TableLayoutPanel();
			this.lblAfterBuyCaption = new System.Windows.Forms.Label();
			this.lblAfterBuyTotal = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblCurrentBalance = new System.Windows.Forms.Label();
			this.lblTotalCost = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.itemsDetailTable = new System.Windows.Forms.TableLayoutPanel();
			this.newGamePanel.SuspendLayout();
			this.itemsConfirmTable.SuspendLayout();
			this.itemsPriceTable.SuspendLayout();
			base.SuspendLayout();
			this.lblCaption.AutoSize = true;
			this.lblCaption.Font = new System.Drawing.Font("Arial", 13f, System.Drawing.FontStyle.Bold);
			this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(25, 108, 228);
			this.lblCaption.Location = new System.Drawing.Point(11, 3);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(200, 21);
			this.lblCaption.TabIndex = 29;
			this.lblCaption.Text = "CONFIRM PURCHASE";
			this.btnCloseDialog.BackColor = System.Drawing.Color.Transparent;
			this.btnCloseDialog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnCloseDialog.Location = new System.Drawing.Point(277, 2);
			this.btnCloseDialog.Margin = new System.Windows.Forms.Padding(0);
			this.btnCloseDialog.Name = "btnCloseDialog";
			this.btnCloseDialog.Size = new System.Drawing.Size(23, 23);
			this.btnCloseDialog.TabIndex = 28;
			this.btnCloseDialog.MouseLeave += new System.EventHandler(this.btnCloseDialog_MouseLeave);
			this.btnCloseDialog.Click += new System.EventHandler(this.btnCloseDialog_Click);
			this.btnCloseDialog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCloseDialog_MouseDown);
			this.btnCloseDialog.MouseEnter += new System.EventHandler(this.btnCloseDialog_MouseEnter);
			this.btnCloseDialog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCloseDialog_MouseUp);
			this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(49, 301);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(105, 40);
			this.btnOK.TabIndex = 25;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.MouseLeave += new System.EventHandler(this.btnOK_MouseLeave);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseDown);
			this.btnOK.MouseEnter += new System.EventHandler(this.btnOK_MouseEnter);
			this.btnOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOK_MouseUp);
			this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(158, 301);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 40);
			this.btnCancel.TabIndex = 26;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
			this.btnCancel.MouseEnter += new System.EventHandler(this.btnCancel_MouseEnter);
			this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
			this.newGamePanel.BackColor = System.Drawing.Color.FromArgb(231, 242, 255);
			this.newGamePanel.Controls.Add(this.itemsConfirmTable);
			this.newGamePanel.Controls.Add(this.itemsPriceTable);
			this.newGamePanel.Controls.Add(this.itemsDetailTable);
			this.newGamePanel.Location = new System.Drawing.Point(11, 38);
			this.newGamePanel.Margin = new System.Windows.Forms.Padding(0);
			this.newGamePanel.Name = "newGamePanel";
			this.newGamePanel.Size = new System.Drawing.Size(289, 252);
			this.newGamePanel.TabIndex = 27;
			this.itemsConfirmTable.ColumnCount = 1;
			this.itemsConfirmTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.itemsConfirmTable.Controls.Add(this.label1, 0, 0);
			this.itemsConfirmTable.Controls.Add(this.label2, 0, 1);
			this.itemsConfirmTable.Location = new System.Drawing.Point(8, 201);
			this.itemsConfirmTable.Name = "itemsConfirmTable";
			this.itemsConfirmTable.RowCount = 2;
			this.itemsConfirmTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.itemsConfirmTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.itemsConfirmTable.Size = new System.Drawing.Size(274, 48);
			this.itemsConfirmTable.TabIndex = 2;
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.label1.Location = new System.Drawing.Point(7, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Would you like to purchase the items above?";
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.label2.Location = new System.Drawing.Point(16, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(242, 14);
			this.label2.TabIndex = 1;
			this.label2.Text = "items marked in red will not be purchased";
			this.itemsPriceTable.ColumnCount = 2;
			this.itemsPriceTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.16788f));
			this.itemsPriceTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.83212f));
			this.itemsPriceTable.Controls.Add(this.lblAfterBuyCaption, 0, 2);
			this.itemsPriceTable.Controls.Add(this.lblAfterBuyTotal, 1, 2);
			this.itemsPriceTable.Controls.Add(this.label3, 0, 0);
			this.itemsPriceTable.Controls.Add(this.lblCurrentBalance, 1, 1);
			this.itemsPriceTable.Controls.Add(this.lblTotalCost, 1, 0);
			this.itemsPriceTable.Controls.Add(this.label4, 0, 1);
			this.itemsPriceTable.Location = new System.Drawing.Point(8, 133);
			this.itemsPriceTable.Name = "itemsPriceTable";
			this.itemsPriceTable.RowCount = 3;
			this.itemsPriceTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.itemsPriceTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.itemsPriceTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.itemsPriceTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.itemsPriceTable.Size = new System.Drawing.Size(274, 63);
			this.itemsPriceTable.TabIndex = 1;
			this.lblAfterBuyCaption.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblAfterBuyCaption.AutoSize = true;
			this.lblAfterBuyCaption.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.lblAfterBuyCaption.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.lblAfterBuyCaption.Location = new System.Drawing.Point(82, 45);
			this.lblAfterBuyCaption.Name = "lblAfterBuyCaption";
			this.lblAfterBuyCaption.Size = new System.Drawing.Size(109, 15);
			this.lblAfterBuyCaption.TabIndex = 6;
			this.lblAfterBuyCaption.Text = "AFTER PURCHASE";
			this.lblAfterBuyTotal.AutoSize = true;
			this.lblAfterBuyTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAfterBuyTotal.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.lblAfterBuyTotal.ForeColor = System.Drawing.Color.Black;
			this.lblAfterBuyTotal.Location = new System.Drawing.Point(197, 42);
			this.lblAfterBuyTotal.Name = "lblAfterBuyTotal";
			this.lblAfterBuyTotal.Size = new System.Drawing.Size(74, 21);
			this.lblAfterBuyTotal.TabIndex = 7;
			this.lblAfterBuyTotal.Text = "0";
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.label3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.label3.Location = new System.Drawing.Point(146, 3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 15);
			this.label3.TabIndex = 2;
			this.label3.Text = "TOTAL";
			this.lblCurrentBalance.AutoSize = true;
			this.lblCurrentBalance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCurrentBalance.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.lblCurrentBalance.ForeColor = System.Drawing.Color.Black;
			this.lblCurrentBalance.Location = new System.Drawing.Point(197, 21);
			this.lblCurrentBalance.Name = "lblCurrentBalance";
			this.lblCurrentBalance.Size = new System.Drawing.Size(74, 21);
			this.lblCurrentBalance.TabIndex = 5;
			this.lblCurrentBalance.Text = "0";
			this.lblTotalCost.AutoSize = true;
			this.lblTotalCost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTotalCost.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.lblTotalCost.ForeColor = System.Drawing.Color.Black;
			this.lblTotalCost.Location = new System.Drawing.Point(197, 0);
			this.lblTotalCost.Name = "lblTotalCost";
			this.lblTotalCost.Size = new System.Drawing.Size(74, 21);
			this.lblTotalCost.TabIndex = 4;
			this.lblTotalCost.Text = "0";
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			this.label4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.label4.Location = new System.Drawing.Point(88, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 15);
			this.label4.TabIndex = 3;
			this.label4.Text = "YOUR CRYSTALS";
			this.itemsDetailTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.itemsDetailTable.ColumnCount = 3;
			this.itemsDetailTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.05263f));
			this.itemsDetailTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.94736f));
			this.itemsDetailTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82f));
			this.itemsDetailTable.Location = new System.Drawing.Point(7, 3);
			this.itemsDetailTable.Name = "itemsDetailTable";
			this.itemsDetailTable.RowCount = 4;
			this.itemsDetailTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25f));
			this.itemsDetailTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25f));
			this.itemsDetailTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25f));
			this.itemsDetailTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25f));
			this.itemsDetailTable.Size = new System.Drawing.Size(275, 120);
			this.itemsDetailTable.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.lblCaption);
			base.Controls.Add(this.btnCloseDialog);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.newGamePanel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 177);
			base.Name = "PurchaseConfirmControl";
			base.Size = new System.Drawing.Size(311, 354);
			this.newGamePanel.ResumeLayout(false);
			this.itemsConfirmTable.ResumeLayout(false);
			this.itemsConfirmTable.PerformLayout();
			this.itemsPriceTable.ResumeLayout(false);
			this.itemsPriceTable.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		internal event PurchaseConfirmControl.BtnCancelClick btnCancelClick;

		internal event PurchaseConfirmControl.BtnOkClick btnOkClick;

		public PurchaseConfirmControl()
		{
			this.InitializeComponent();
			this.ReduceFlickering();
			// This runs after InitializeComponent, which sets a FixedSingle border; moving it
			// before that call would let the designer value win.
			this.btnCloseDialog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnCancel.FlatAppearance.BorderSize = 0;
			// These are the resting images; the mouse handlers below swap in the over, pressed and
			// up variants.
			this.SetDefaultImages();
		}

		private void ReduceFlickering()
		{
			base.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
		}

		private void SetDefaultImages()
		{
			this.BackgroundImage = Utils.GetImage("General", "dialog_bg_320x360.png");
			this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
			this.btnOK.BackgroundImage = Utils.GetImage("General", "ok_up.png");
			this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
		}

		/// <summary>
		/// Shared by Cancel and the close link; it does nothing when no handler is subscribed.
		/// </summary>
		private void RaiseCloseDialog()
		{
			if (this.btnCancelClick != null)
			{
				this.btnCancelClick();
			}
		}

		/// <summary>
		/// Returns null for a null type or for any value other than the four matched, which leaves
		/// that row's icon cell blank.
		/// </summary>
		private static Image GetTypeImage(string type)
		{
			Image typeImage = null;
			if (type != null)
			{
				if (type == "Hair")
				{
					typeImage = Utils.GetImage("Store", "face.png");
					return typeImage;
				}
				if (type == "Torso")
				{
					typeImage = Utils.GetImage("Store", "body.png");
					return typeImage;
				}
				if (type == "Legs")
				{
					typeImage = Utils.GetImage("Store", "legs.png");
					return typeImage;
				}
				if (type == "Glider")
				{
					typeImage = Utils.GetImage("Store", "slider.png");
					return typeImage;
				}
			}
			return typeImage;
		}

		/// <summary>
		/// Appends one row of three cells per item. Invalid rows are red and add nothing to total;
		/// both lists end by refreshing the totals.
		/// </summary>
		private void SetItemsDisplay(bool isValidForUser, List<StoreItemsMeta> items)
		{
			Label iconLabel;
			Label nameLabel;
			Label priceLabel;
			Font font = new Font("Arial", 9f);
			Color textColor = Color.Black;
			if (!isValidForUser)
			{
				textColor = Color.Red;
			}
			// The rows start below those of a list assigned before, three cells each.
			int column = 0;
			// For example, after two valid items the table holds 6 controls, so a not-valid list
			// starts at row 2.
			int row = this.itemsDetailTable.Controls.Count / 3;
			foreach (StoreItemsMeta item in items)
			{
				iconLabel = new Label()
				{
					BackgroundImage = PurchaseConfirmControl.GetTypeImage(item.ItemType),
					AutoSize = false,
					BackgroundImageLayout = ImageLayout.None,
					Size = new System.Drawing.Size(22, 22),
					Dock = DockStyle.Fill
				};
				this.itemsDetailTable.Controls.Add(iconLabel, column, row);
				column++;
				nameLabel = new Label()
				{
					ForeColor = textColor,
					Font = font,
					Text = item.ItemName,
					Dock = DockStyle.Fill
				};
				this.itemsDetailTable.Controls.Add(nameLabel, column, row);
				column++;
				priceLabel = new Label();
				if (isValidForUser)
				{
					// For example, valid items of 30 and 50 give a total of 80, and a red item of
					// 40 leaves it at 80.
					this.total = this.total + item.Crystals;
				}
				priceLabel.ForeColor = textColor;
				priceLabel.Font = font;
				priceLabel.Text = item.Crystals.ToString();
				priceLabel.Dock = DockStyle.Fill;
				this.itemsDetailTable.Controls.Add(priceLabel, column, row);
				column = 0;
				row++;
			}
			this.SetTotalDisplay();
		}

		private void SetTotalDisplay()
		{
			this.lblTotalCost.Text = this.total.ToString();
			// With a balance of 70 and a total of 80, 70 - 80 = -10, so the short-balance branch
			// runs. With a balance of 100 the label shows 20.
			if (this.CurrentCrystalCount - this.total < 0)
			{
				this.lblAfterBuyCaption.ForeColor = Color.Red;
				this.lblAfterBuyCaption.Text = "NOT ENOUGH CRYSTALS";
				this.lblCurrentBalance.ForeColor = Color.Red;
				// Disabling OK keeps btnOkClick from firing with a total above the balance. No
				// code in this class enables the button again.
				this.btnOK.Enabled = false;
				this.lblAfterBuyTotal.Text = string.Empty;
				return;
			}
			this.lblAfterBuyTotal.Text = (this.CurrentCrystalCount - this.total).ToString();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.RaiseCloseDialog();
		}

		private void btnCancel_MouseDown(object sender, MouseEventArgs e)
		{
			this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_pressed.png");
		}

		private void btnCancel_MouseEnter(object sender, EventArgs e)
		{
			this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_over.png");
		}

		private void btnCancel_MouseUp(object sender, MouseEventArgs e)
		{
			this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
		}

		private void btnCancel_MouseLeave(object sender, EventArgs e)
		{
			this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.btnOkClick != null)
			{
				// Sends the accumulated total, not a recount of the lists.
				this.btnOkClick(this.total);
			}
		}

		private void btnOK_MouseDown(object sender, MouseEventArgs e)
		{
			this.btnOK.BackgroundImage = Utils.GetImage("General", "ok_pressed.png");
		}

		private void btnOK_MouseEnter(object sender, EventArgs e)
		{
			this.btnOK.BackgroundImage = Utils.GetImage("General", "ok_over.png");
		}

		private void btnOK_MouseUp(object sender, MouseEventArgs e)
		{
			this.btnOK.BackgroundImage = Utils.GetImage("General", "ok_up.png");
		}

		private void btnOK_MouseLeave(object sender, EventArgs e)
		{
			this.btnOK.BackgroundImage = Utils.GetImage("General", "ok_up.png");
		}

		private void btnCloseDialog_Click(object sender, EventArgs e)
		{
			this.RaiseCloseDialog();
		}

		private void btnCloseDialog_MouseDown(object sender, MouseEventArgs e)
		{
			this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_pressed.png");
		}

		private void btnCloseDialog_MouseUp(object sender, MouseEventArgs e)
		{
			this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
		}

		private void btnCloseDialog_MouseLeave(object sender, EventArgs e)
		{
			this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
		}

		private void btnCloseDialog_MouseEnter(object sender, EventArgs e)
		{
			this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_over.png");
		}

		internal int CurrentCrystalCount
		{
			get
			{
				return this.currentCrystalCount;
			}
			set
			{
				// Setting the balance after the lists updates only this label; the after-purchase
				// text and OK state are not recomputed.
				this.currentCrystalCount = value;
				this.lblCurrentBalance.Text = value.ToString();
			}
		}

		internal List<StoreItemsMeta> NotValidItems
		{
			get
			{
				return this.notValidItems;
			}
			set
			{
				this.notValidItems = value;
				// A null list is stored but adds no rows and leaves the totals unchanged.
				if (this.NotValidItems != null)
				{
					this.SetItemsDisplay(false, this.notValidItems);
				}
			}
		}

		internal List<StoreItemsMeta> ValidItemsList
		{
			get
			{
				return this.validItemsList;
			}
			set
			{
				this.validItemsList = value;
				if (this.ValidItemsList != null)
				{
					// Must run after CurrentCrystalCount is set, since SetTotalDisplay compares
					// against it.
					this.SetItemsDisplay(true, this.validItemsList);
				}
			}
		}
	}
}
