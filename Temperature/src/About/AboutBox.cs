/*
 * Builds a fixed-size About dialog in code: a bold label shows the application's product name and
 * version, a link opens the website, and one OK button closes it. Clicking the link opens the
 * site, sets a static flag on TemperatureForm and closes the dialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace About
{
	/// <summary>
	/// The About dialog: product name and version, and a link to the MetWeather website.
	/// </summary>
	public class AboutBox : System.Windows.Forms.Form
	{
		private const string Website = "http://www.weatherapp.example";
		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.LinkLabel linkWebsite;
		private System.Windows.Forms.Button okButton;

		public AboutBox()
		{
			this.labelProduct = new System.Windows.Forms.Label();
			this.linkWebsite = new System.Windows.Forms.LinkLabel();
			this.okButton = new System.Windows.Forms.Button();

			this.labelProduct.Location = new System.Drawing.Point(16, 16);
			this.labelProduct.Size = new System.Drawing.Size(260, 40);
			this.labelProduct.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
			this.labelProduct.Text = Application.ProductName + " v" + Application.ProductVersion;

			this.linkWebsite.Location = new System.Drawing.Point(16, 60);
			this.linkWebsite.Size = new System.Drawing.Size(260, 20);
			this.linkWebsite.Text = "MetWeather Website";
			this.linkWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkWebsite_LinkClicked);

			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(200, 92);
			this.okButton.Text = "OK";

			// Making the same button both Accept and Cancel lets Enter and Escape each close the
			// dialog with DialogResult.OK.
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(292, 128);
			this.Controls.Add(this.labelProduct);
			this.Controls.Add(this.linkWebsite);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About " + Application.ProductName;
		}

		private void linkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opening a URL this way relies on shell execution to reach the default browser.
			Process.Start(Website);
			// Set before Close, so the flag is already set when the dialog returns.
			Temperature.TemperatureForm.goWebsite = true;
			this.Close();
		}
	}
}
