/*
 * Small window that writes soft-body parameters to one entity. The constructor stores the entity,
 * and Apply copies the spring constant into K and passes n, R and T together to SetNRT. The fields
 * start from designer defaults, not from the entity's current values.
 */
namespace Phy350Simulation
{
	public class SoftEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Engine.Entity.CLREntityParser _entity; 

		/// <summary>
		/// Required constructor for UI.
		/// </summary>
		public SoftEditor(Engine.Entity.CLREntityParser entity)
			: base()
		{
			InitializeComponent();

			_entity = entity;
		}
		private System.Windows.Forms.Label kLabel;
		private System.Windows.Forms.Label nLabel;
		private System.Windows.Forms.Label rLabel;
		private System.Windows.Forms.Label tLabel;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.NumericUpDown kEntry;
		private System.Windows.Forms.NumericUpDown nEntry;
		private System.Windows.Forms.NumericUpDown rEntry;
		private System.Windows.Forms.NumericUpDown tEntry;

		/// <summary>
		/// The NumericUpDown controls limit values to 0 through 500 with six decimals, and each is
		/// cast from decimal to float. Nothing is sent until Apply is clicked, and each click
		/// resends all four values.
		/// </summary>
		private void applyButton_Click(object sender, System.EventArgs e)
		{
			_entity.K = (float)kEntry.Value;
			_entity.SetNRT((float)nEntry.Value, (float)rEntry.Value, (float)tEntry.Value);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.kLabel = new System.Windows.Forms.Label();
			this.nLabel = new System.Windows.Forms.Label();
			this.rLabel = new System.Windows.Forms.Label();
			this.tLabel = new System.Windows.Forms.Label();
			this.applyButton = new System.Windows.Forms.Button();
			this.kEntry = new System.Windows.Forms.NumericUpDown();
			this.nEntry = new System.Windows.Forms.NumericUpDown();
			this.rEntry = new System.Windows.Forms.NumericUpDown();
			this.tEntry = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.kEntry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nEntry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rEntry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tEntry)).BeginInit();
			this.SuspendLayout();
			// 
			// kLabel
			// 
			this.kLabel.AutoSize = true;
			this.kLabel.Location = new System.Drawing.Point(12, 9);
			this.kLabel.Name = "kLabel";
			this.kLabel.Size = new System.Drawing.Size(97, 13);
			this.kLabel.TabIndex = 0;
			this.kLabel.Text = "k (Spring Constant)";
			// 
			// nLabel
			// 
			this.nLabel.AutoSize = true;
			this.nLabel.Location = new System.Drawing.Point(12, 67);
			this.nLabel.Name = "nLabel";
			this.nLabel.Size = new System.Drawing.Size(88, 13);
			this.nLabel.TabIndex = 1;
			this.nLabel.Text = "n (Molar Number)";
			// 
			// rLabel
			// 
			this.rLabel.AutoSize = true;
			this.rLabel.Location = new System.Drawing.Point(12, 125);
			this.rLabel.Name = "rLabel";
			this.rLabel.Size = new System.Drawing.Size(114, 13);
			this.rLabel.TabIndex = 2;
			this.rLabel.Text = "R (Ideal Gas Constant)";
			// 
			// tLabel
			// 
			this.tLabel.AutoSize = true;
			this.tLabel.Location = new System.Drawing.Point(12, 183);
			this.tLabel.Name = "tLabel";
			this.tLabel.Size = new System.Drawing.Size(127, 13);
			this.tLabel.TabIndex = 3;
			this.tLabel.Text = "T (Absolute Temperature)";
			// 
			// applyButton
			// 
			this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.applyButton.Location = new System.Drawing.Point(84, 252);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 4;
			this.applyButton.Text = "&Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// kEntry
			// 
			this.kEntry.DecimalPlaces = 6;
			this.kEntry.Location = new System.Drawing.Point(13, 26);
			this.kEntry.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.kEntry.Name = "kEntry";
			this.kEntry.Size = new System.Drawing.Size(120, 20);
			this.kEntry.TabIndex = 5;
			this.kEntry.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// nEntry
			// 
			this.nEntry.DecimalPlaces = 6;
			this.nEntry.Location = new System.Drawing.Point(13, 84);
			this.nEntry.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nEntry.Name = "nEntry";
			this.nEntry.Size = new System.Drawing.Size(120, 20);
			this.nEntry.TabIndex = 6;
			this.nEntry.Value = new decimal(new int[] {
            20172592,
            0,
            0,
            393216});
			// 
			// rEntry
			// 
			this.rEntry.DecimalPlaces = 6;
			this.rEntry.Location = new System.Drawing.Point(15, 142);
			this.rEntry.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.rEntry.Name = "rEntry";
			this.rEntry.Size = new System.Drawing.Size(120, 20);
			this.rEntry.TabIndex = 7;
			this.rEntry.Value = new decimal(new int[] {
            8314472,
            0,
            0,
            393216});
			// 
			// tEntry
			// 
			this.tEntry.DecimalPlaces = 6;
			this.tEntry.Location = new System.Drawing.Point(13, 200);
			this.tEntry.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.tEntry.Name = "tEntry";
			this.tEntry.Size = new System.Drawing.Size(120, 20);
			this.tEntry.TabIndex = 8;
			this.tEntry.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
			// 
			// SoftEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(171, 287);
			this.Controls.Add(this.tEntry);
			this.Controls.Add(this.rEntry);
			this.Controls.Add(this.nEntry);
			this.Controls.Add(this.kEntry);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.tLabel);
			this.Controls.Add(this.rLabel);
			this.Controls.Add(this.nLabel);
			this.Controls.Add(this.kLabel);
			this.Name = "SoftEditor";
			this.Text = "Soft Body Editor";
			((System.ComponentModel.ISupportInitialize)(this.kEntry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nEntry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rEntry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tEntry)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}



		#endregion
	}
}
