/*
 * Lets the user pick a weather station by state and then city from stations.xml, and exposes that
 * station's attributes to the caller as public strings. The constructor caches every station
 * element once and fills the sorted state box with distinct states. Picking a state refills the
 * city list from that cache, and picking a city enables OK. OnLoad reads MyParentForm, so that
 * field must be set before the form is shown. OK_Click copies the matched station's attributes and
 * sets DialogResult to OK; if nothing matches, the fields keep their defaults.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Temperature;

namespace MetWeather
{
	/// <summary>
	/// Choose the default location: a state, then a city, from the station list stations.xml
	/// that ships beside the program.
	/// </summary>
	public class Form2 : System.Windows.Forms.Form
	{
		public TemperatureForm MyParentForm;
		public string City = "";
		public string State = "";
		public string Metar = "";
		public string RadURL = "";
		public string RadCityL = "";
		public string MetSaveLat = "";
		public string MetSaveLong = "";
		public string ForcastCodeURL = "";
		public string ForecastC = "";
		public string tZone = "";
		/// <summary>
		/// Holds the check box state as Boolean.ToString text, "True" or "False".
		/// </summary>
		public string ShowImage = "False";

		private ArrayList stations = new ArrayList();
		private System.Windows.Forms.ComboBox stateBox;
		private System.Windows.Forms.ListBox cityList;
		private System.Windows.Forms.CheckBox showImageCB;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;

		public Form2()
		{
			InitializeComponent();
			XmlDocument doc = new XmlDocument();
			doc.Load(Application.StartupPath + "\\stations.xml");
			foreach (XmlElement station in doc.SelectNodes("/stations/station"))
			{
				stations.Add(station);
				if (!stateBox.Items.Contains(station.GetAttribute("state")))
					stateBox.Items.Add(station.GetAttribute("state"));
			}
		}

		private void InitializeComponent()
		{
			this.stateBox = new System.Windows.Forms.ComboBox();
			this.cityList = new System.Windows.Forms.ListBox();
			this.showImageCB = new System.Windows.Forms.CheckBox();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.stateBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stateBox.Location = new System.Drawing.Point(12, 12);
			this.stateBox.Size = new System.Drawing.Size(260, 21);
			this.stateBox.Sorted = true;
			this.stateBox.SelectedIndexChanged += new System.EventHandler(this.stateBox_SelectedIndexChanged);
			this.cityList.Location = new System.Drawing.Point(12, 42);
			this.cityList.Size = new System.Drawing.Size(260, 134);
			this.cityList.SelectedIndexChanged += new System.EventHandler(this.cityList_SelectedIndexChanged);
			this.cityList.DoubleClick += new System.EventHandler(this.OK_Click);
			this.showImageCB.Location = new System.Drawing.Point(12, 182);
			this.showImageCB.Size = new System.Drawing.Size(260, 20);
			this.showImageCB.Text = "Show radar image preview";
			this.OK.Enabled = false;
			this.OK.Location = new System.Drawing.Point(116, 210);
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(197, 210);
			this.Cancel.Text = "Cancel";
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(284, 245);
			this.Controls.Add(this.stateBox);
			this.Controls.Add(this.cityList);
			this.Controls.Add(this.showImageCB);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose the Default Location";
		}

		/// <summary>
		/// Preselects the parent's current station.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			showImageCB.Checked = MyParentForm.ShowRadPreview;
			foreach (XmlElement station in stations)
			{
				if (station.GetAttribute("metar") == MyParentForm.zipcodeBox.Text.Trim().ToUpper())
				{
					// The state must be set first: it raises stateBox_SelectedIndexChanged, which
					// fills cityList, and only then can the city be selected. If several stations
					// match, the last one stays selected.
					stateBox.SelectedItem = station.GetAttribute("state");
					cityList.SelectedItem = station.GetAttribute("city");
				}
			}
		}

		private void stateBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cityList.Items.Clear();
			foreach (XmlElement station in stations)
			{
				if (station.GetAttribute("state") == (string)stateBox.SelectedItem)
					cityList.Items.Add(station.GetAttribute("city"));
			}
		}

		private void cityList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OK.Enabled = cityList.SelectedItem != null;
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			foreach (XmlElement station in stations)
			{
				// If the same state and city pair appears more than once, each match overwrites
				// the fields, so the last one wins.
				if (station.GetAttribute("state") == (string)stateBox.SelectedItem && station.GetAttribute("city") == (string)cityList.SelectedItem)
				{
					State = station.GetAttribute("state");
					City = station.GetAttribute("city");
					Metar = station.GetAttribute("metar").ToUpper();
					RadURL = station.GetAttribute("radurl");
					RadCityL = station.GetAttribute("radcity");
					MetSaveLat = station.GetAttribute("lat");
					MetSaveLong = station.GetAttribute("long");
					ForcastCodeURL = station.GetAttribute("forecast");
					ForecastC = station.GetAttribute("county");
					tZone = station.GetAttribute("tz");
					ShowImage = showImageCB.Checked.ToString();
					DialogResult = DialogResult.OK;
				}
			}
		}
	}
}
