/*
 * Collects the values for inserting a drawing block: unit, rotation and X/Y/Z scale. It passes
 * them, with a temp copy of the file, to ProgZew.SendToACAD. On load it applies language texts,
 * restores saved settings from the registry and then syncs which boxes are enabled. Scale is
 * either typed directly or computed as the sine of an angle in degrees, and the equal-scale box
 * copies X into Y and Z. OK turns zero scales into one, optionally saves, and closes.
 * nu_AutoCAD_Insert reads the values through GetBlockParametersFromDialog and leaves failure codes
 * in returnvalue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using AP2;
using MidaNo;
using Rejestr = AP2.Rejestr;


/* Kod odpowiedzialny za:
 *      - pozyskanie danych podczas otwierania okna dialogowego
 *      - wczytywanie/wyswietlanie wlasciwych cech
 */  




namespace ProgZew
{
    /// <summary>
    ///   Formularz Form1_AutoCAD_Parametry, jest formularzen pobierajacym wstepne dane do 
    ///   wstawienia rysunko do pliku DWG. Nalezy kontrolowac ten formularz, ktory otwierany jest
    ///   tylko dla formatu Autocad. Wszystkei pozostale wazniejsze formaty otwierane sa dzigi bezposrednim dialogom
    /// </summary>
    public partial class AutoCAD_Parametry : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AutoCAD_Parametry()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Shared by the equal-scale checkbox and the load handler, which calls it with null
        /// arguments that it ignores. In typed mode Y and Z are editable only when scales are not
        /// equal. In angle mode an empty angle box gets "0", and that text change recomputes the
        /// scales through the TextChanged handlers.
        /// </summary>
        private void RownaSkala_CheckedChanged(object sender, EventArgs e)
        {            
            if (Skala_Sam.Checked)
            {
                SkalaX.Enabled = true;
                SkalaY.Enabled = !RownaSkala.Checked;
                SkalaZ.Enabled = !RownaSkala.Checked;

            }
            else
            {
                alfaX.Enabled = true;
                alfaY.Enabled = !RownaSkala.Checked;
                if (alfaX.Text == "")
                    alfaX.Text = "0";
                if (alfaY.Text == "")
                    alfaY.Text = "0";
            }		
            
        }
		
		/// <summary>
		///   Funkcja odpowiedzialna za zaladowanie parametrow wejsciowych
		/// </summary>        
		
        private void AutoCAD_Parametry_Load(object sender, EventArgs e)
        {

            // Control texts are replaced from result.ini in the Lang application path, after
            // GenerateFile is called.
            Language l = new Language();
            l.GenerateFile();
            string fileLangName = "";
            Language.GetApplicationPaths("Lang", ref fileLangName);
            fileLangName += "result.ini";
            l.Language_ZaladujKontrolki(fileLangName, Controls, true);
            
            PobierzUstawienia();
            // Settings are loaded first so the enabling done here reflects the restored checkbox
            // states.
            RownaSkala_CheckedChanged(null, null);
            cbLessThen17.Visible=true;
        }

        private void alFaX_TextChanged(object sender, EventArgs e)
        {
            bool handled = false;
            double temp=0.0;
            try
            {
                // Converts degrees to radians, then takes the sine: 30 gives 0.5, 90 gives 1 and 0
                // gives 0. Text that does not parse with the current culture leaves the scale
                // boxes unchanged.
                temp = Convert.ToDouble(alfaX.Text) * ((2 * Math.PI) / 360.0);
                temp = Math.Sin(temp);                
            }
            catch
            {
                handled = true;
            }
            if (!handled) 
            {
                // Written back with the current culture, the same one GetBlockParametersFromDialog
                // parses with; Y and Z follow only when scales are equal.
                SkalaX.Text = temp.ToString();
                if (RownaSkala.Checked)
                {
                    SkalaY.Text = temp.ToString();
                    SkalaZ.Text = temp.ToString();
                }
            }
            
        }

        private void alfaY_TextChanged(object sender, EventArgs e)
        {
            bool handled = false;
            double temp = 0.0;
            try
            {
                // Same conversion as for X, but the result always goes to both Y and Z, whatever
                // the equal-scale box says.
                temp = Convert.ToDouble(alfaY.Text) * ((2 * Math.PI) / 360.0);
                temp = Math.Sin(temp);
            }
            catch
            {
                handled = true;
            }
            if (!handled)
            {
                SkalaY.Text = temp.ToString();
                SkalaZ.Text = temp.ToString();
            }

            
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Only the exact text "0" becomes "1", as produced by a zero angle or a missing saved
            // value; "0,0" passes through.
            if (SkalaX.Text == "0")
                SkalaX.Text = "1";
            if (SkalaY.Text == "0")
                SkalaY.Text = "1";
            if (SkalaZ.Text == "0")
                SkalaZ.Text = "1";

            // Equal scale overrides any Y or Z typed meanwhile, so what is saved and later sent
            // matches X.
            if (RownaSkala.Checked)
            {
                SkalaY.Text = SkalaX.Text;
                SkalaZ.Text = SkalaX.Text;
            }
            if (ZapamietajUstawienia.Checked)
            {
                ZapiszUstawienia();                
            }
            // The OK button's DialogResult is OK, so a caller using ShowDialog gets OK; settings
            // are saved only when the remember box is ticked.
            this.Close();
        }

         /// <summary>
         /// Copies the file into the Temp application path and sends that copy with the dialog's
         /// parameters; it returns true only when SendToACAD reports success. returnvalue is 12
         /// when the source is missing. It is 10 when AutoCAD is not started, the send fails or any
         /// exception occurs.
         /// </summary>
         public bool nu_AutoCAD_Insert(string filePathOrg)
        {
            try
            {
                //Copy file to temp directory
                string temppath = "";
                Language.GetApplicationPaths("Temp", ref temppath);
                if (!Directory.Exists(temppath))
                {
                    Directory.CreateDirectory(temppath);
                }
                FileInfo fint = new FileInfo(filePathOrg);
                if (!fint.Exists)
                {
                    returnvalue = 12; //sthg wrong with file in archispace
                    return false;
                }
                // The full name gets .dwg appended, so plan.dwg becomes plan.dwg.dwg and rys
                // becomes rys.dwg. temppath is joined by plain concatenation and so must end with
                // a separator.
                string newpath = temppath + fint.Name + ".dwg";                
                // The copy is made anew over an earlier one, so a changed original or another
                // file of the same name is not inserted from an old copy.
                File.Copy(filePathOrg, newpath, true);
                fint = new FileInfo(newpath);
                if (fint.Exists)
                {
                    ProgZew pz = new ProgZew();
                    if (pz.ACAD_Started())
                    {
                        // The form goes behind while the drawing is sent and comes back to the
                        // front only when the send fails.
                        SendToBack();
                        bool connected = pz.SendToACAD(newpath, GetBlockParametersFromDialog());
                        if (!connected)
                        {
                            BringToFront();
                            returnvalue = 10;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        returnvalue = 10;
                    }
                }
                return false;
            }
            catch
            {
                returnvalue = 10;
                return false;
            }
        }
        

        /// <summary>
        /// Unit, rotation and the inverted "AutoCAD &lt; 2007" checkbox go through Rejestr
        /// properties. The rest are stored as strings under ProgramConfig: scales as x;y;z and
        /// angles as x;y, the formats PobierzUstawienia splits again.
        /// </summary>
        private void ZapiszUstawienia()
        {
            Rejestr r = new Rejestr();
            Microsoft.Win32.RegistryKey rky = r.GetKey("c", "ProgramConfig");
            
            r.Parametr_Jesnostka=comboBox1.Text;
            r.Parametr_Obrot = comboBox3.Text;
            r.Parametr_ACAD17 = (!cbLessThen17.Checked).ToString();
            
            r.SetValue(rky, "AutoCAD_RownaSkala", RownaSkala.Checked.ToString());
            r.SetValue(rky, "AutoCAD_Skala_Sam", Skala_Sam.Checked.ToString());
            r.SetValue(rky, "AutoCAD_SkalaXYZ", SkalaX.Text + ";" + SkalaY.Text + ";"+ SkalaZ.Text);
            r.SetValue(rky, "AutoCAD_Alfa", alfaX.Text + ";" + alfaY.Text);        
        }

        /// <summary>
        /// Reads the scale boxes through one split; with RemoveEmptyEntries an empty box shifts
        /// later values down. Fewer than three values, or any unparsable one, resets all three to
        /// 1.0. The unit then adjusts them: mm multiplies by 10 (0,5 gives 5) and m divides by 100
        /// (0,5 gives 0.005). cm or any other text leaves them as typed, and rotation is passed as
        /// raw text.
        /// </summary>
        public ACAD_block_params GetBlockParametersFromDialog()
        {
            ACAD_block_params result = new ACAD_block_params();
            result.Obrot = comboBox3.Text;
            string jedenostka=comboBox1.Text;

            string scalexyz = SkalaX.Text + ";" + SkalaY.Text + ";" + SkalaZ.Text;
            string[] splitted = scalexyz.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            result.skalaX=0.0;
            result.skalaY=0.0;
            result.skalaZ=0.0;
            try
            {
                result.skalaX = Convert.ToDouble(splitted[0]);
                result.skalaY = Convert.ToDouble(splitted[1]);
                result.skalaZ = Convert.ToDouble(splitted[2]);
            }
            catch
            {
                result.skalaX = 1.0;
                result.skalaY = 1.0;
                result.skalaZ = 1.0;
            }


            switch (jedenostka)
                {
                    case "mm":
                        result.skalaX *= 10;
                        result.skalaY *= 10;
                        result.skalaZ *= 10;
                        break;
                    case "m":
                        result.skalaX /= 100;
                        result.skalaY /= 100;
                        result.skalaZ /= 100;
                        break;
                }
            return result;

        }


        /// <summary>
        /// Restores the dialog from the registry with defaults True and 1;1;1. Any exception is
        /// swallowed, leaving whatever was set before it.
        /// </summary>
        internal void PobierzUstawienia()
        {
            try
            {
                Rejestr r = new Rejestr();
                Microsoft.Win32.RegistryKey rky = r.GetKey("c", "ProgramConfig");
                
                comboBox1.Text = r.Parametr_Jesnostka;
                comboBox3.Text = r.Parametr_Obrot;
                cbLessThen17.Checked = !Convert.ToBoolean(r.Parametr_ACAD17);

                RownaSkala.Checked = Convert.ToBoolean(rky.GetValue("AutoCAD_RownaSkala", "True"));
                Skala_Sam.Checked = Convert.ToBoolean(rky.GetValue("AutoCAD_Skala_Sam", "True"));
                RownaSkala.Checked = Convert.ToBoolean(rky.GetValue("AutoCAD_RownaSkala", "True"));
                Skala_Sam.Checked = Convert.ToBoolean(rky.GetValue("AutoCAD_Skala_Sam", "True"));
                // Skala_Alfa is checked explicitly because unchecking a radio button in code does
                // not check its partner.
                if (!Skala_Sam.Checked)
                    Skala_Alfa.Checked = true;
                string scalexyz = (string)rky.GetValue("AutoCAD_SkalaXYZ", "1;1;1");
                string[] splitted = scalexyz.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                // Missing values become "0", which OK_Click later turns into "1".
                if (splitted.Length > 0)
                    SkalaX.Text = splitted[0];
                else SkalaX.Text= "0";
                if (splitted.Length > 1)
                    SkalaY.Text = splitted[1];
                else SkalaY.Text = "0";
                if (splitted.Length > 2)
                    SkalaZ.Text = splitted[2];
                else SkalaZ.Text = "0";
                // Angles load only in angle mode. Setting them fires the TextChanged handlers, so
                // the scales just read are overwritten by the sines of the stored angles: a stored
                // 30 gives SkalaX 0.5.
                if (!Skala_Sam.Checked)
                {
                    scalexyz = (string)rky.GetValue("AutoCAD_Alfa", "1;1");
                    splitted = scalexyz.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (splitted.Length > 0)
                        alfaX.Text = splitted[0];
                    if (splitted.Length > 1)
                        alfaY.Text = splitted[1];
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Wired to both radio buttons, so one switch runs it twice; it reads only Skala_Sam, so
        /// both runs end the same. Angle mode disables the scale boxes because they are computed
        /// from the angles.
        /// </summary>
        private void Skala_Alfa_CheckedChanged(object sender, EventArgs e)
        {
            if (Skala_Sam.Checked)
            {
                SkalaX.Enabled = true;
                SkalaY.Enabled = !RownaSkala.Checked;
                SkalaZ.Enabled = !RownaSkala.Checked;
                alfaX.Enabled = false;
                alfaY.Enabled = false;
            }
            else
            {
                SkalaX.Enabled = false;
                SkalaY.Enabled = false;
                SkalaZ.Enabled = false;
                alfaX.Enabled = true;
                alfaY.Enabled = !RownaSkala.Checked;
                if (alfaX.Text == "")
                    alfaX.Text = "0";
                if (alfaY.Text == "")
                    alfaY.Text = "0";
            }
        }

        /// <summary>
        /// 	/// Munieta porzadkujaca Componenty wykorzystane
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
        /// 	/// Wymagana metoda do obsługi projektanta - nie należy modyfikować
        ///		/// jej zawartość w edytorze kodu
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoCAD_Parametry));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Skala_Alfa = new System.Windows.Forms.RadioButton();
            this.RownaSkala = new System.Windows.Forms.CheckBox();
            this.SkalaX = new System.Windows.Forms.ComboBox();
            this.Skala_Sam = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.alfaY = new System.Windows.Forms.TextBox();
            this.SkalaY = new System.Windows.Forms.ComboBox();
            this.alfaX = new System.Windows.Forms.TextBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OK = new System.Windows.Forms.Button();
            this.Anuluj = new System.Windows.Forms.Button();
            this.ZapamietajUstawienia = new System.Windows.Forms.CheckBox();
            this.SkalaZ = new System.Windows.Forms.ComboBox();
            this.cbLessThen17 = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(365, 221);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametry";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SkalaZ);
            this.groupBox2.Controls.Add(this.Skala_Alfa);
            this.groupBox2.Controls.Add(this.RownaSkala);
            this.groupBox2.Controls.Add(this.SkalaX);
            this.groupBox2.Controls.Add(this.Skala_Sam);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.alfaY);
            this.groupBox2.Controls.Add(this.SkalaY);
            this.groupBox2.Controls.Add(this.alfaX);
            this.groupBox2.Location = new System.Drawing.Point(6, 71);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(354, 144);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Skala";
            // 
            // Skala_Alfa
            // 
            this.Skala_Alfa.AutoSize = true;
            this.Skala_Alfa.Location = new System.Drawing.Point(9, 97);
            this.Skala_Alfa.Name = "Skala_Alfa";
            this.Skala_Alfa.Size = new System.Drawing.Size(262, 17);
            this.Skala_Alfa.TabIndex = 15;
            this.Skala_Alfa.Text = "Oblicz wartość skali na podstawie kąta nachylenia";
            this.Skala_Alfa.UseVisualStyleBackColor = true;
            this.Skala_Alfa.CheckedChanged += new System.EventHandler(this.Skala_Alfa_CheckedChanged);
            // 
            // RownaSkala
            // 
            this.RownaSkala.AutoSize = true;
            this.RownaSkala.Checked = true;
            this.RownaSkala.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RownaSkala.Location = new System.Drawing.Point(9, 120);
            this.RownaSkala.Name = "RownaSkala";
            this.RownaSkala.Size = new System.Drawing.Size(238, 17);
            this.RownaSkala.TabIndex = 6;
            this.RownaSkala.Text = "Równy współczynnik skali dla wszystkich osi";
            this.RownaSkala.UseVisualStyleBackColor = true;
            this.RownaSkala.CheckedChanged += new System.EventHandler(this.RownaSkala_CheckedChanged);
            // 
            // SkalaX
            // 
            this.SkalaX.FormattingEnabled = true;
            this.SkalaX.Items.AddRange(new object[] {
            "1,0",
            "0,5",
            "0,2",
            "0,1"});
            this.SkalaX.Location = new System.Drawing.Point(126, 21);
            this.SkalaX.Name = "SkalaX";
            this.SkalaX.Size = new System.Drawing.Size(68, 21);
            this.SkalaX.TabIndex = 3;
            this.SkalaX.Text = "1,0";
            // 
            // Skala_Sam
            // 
            this.Skala_Sam.AutoSize = true;
            this.Skala_Sam.Checked = true;
            this.Skala_Sam.Location = new System.Drawing.Point(9, 74);
            this.Skala_Sam.Name = "Skala_Sam";
            this.Skala_Sam.Size = new System.Drawing.Size(122, 17);
            this.Skala_Sam.TabIndex = 14;
            this.Skala_Sam.TabStop = true;
            this.Skala_Sam.Text = "Podam wartość skali";
            this.Skala_Sam.UseVisualStyleBackColor = true;
            this.Skala_Sam.CheckedChanged += new System.EventHandler(this.Skala_Alfa_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Skala [X,Y,Z]";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Kąt nachylenia";
            // 
            // alfaY
            // 
            this.alfaY.Enabled = false;
            this.alfaY.Location = new System.Drawing.Point(202, 47);
            this.alfaY.Name = "alfaY";
            this.alfaY.Size = new System.Drawing.Size(68, 20);
            this.alfaY.TabIndex = 12;
            this.alfaY.TextChanged += new System.EventHandler(this.alfaY_TextChanged);
            // 
            // SkalaY
            // 
            this.SkalaY.FormattingEnabled = true;
            this.SkalaY.Items.AddRange(new object[] {
            "1,0",
            "0,5",
            "0,2",
            "0,1"});
            this.SkalaY.Location = new System.Drawing.Point(202, 21);
            this.SkalaY.Name = "SkalaY";
            this.SkalaY.Size = new System.Drawing.Size(68, 21);
            this.SkalaY.TabIndex = 4;
            this.SkalaY.Text = "1,0";
            // 
            // alfaX
            // 
            this.alfaX.Enabled = false;
            this.alfaX.Location = new System.Drawing.Point(126, 47);
            this.alfaX.Name = "alfaX";
            this.alfaX.Size = new System.Drawing.Size(68, 20);
            this.alfaX.TabIndex = 2;
            this.alfaX.TextChanged += new System.EventHandler(this.alFaX_TextChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "0",
            "45",
            "90",
            "135",
            "180",
            "225",
            "270",
            "315"});
            this.comboBox3.Location = new System.Drawing.Point(87, 44);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(189, 21);
            this.comboBox3.TabIndex = 5;
            this.comboBox3.Text = "0";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "mm",
            "cm",
            "m"});
            this.comboBox1.Location = new System.Drawing.Point(87, 19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(189, 21);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.Text = "cm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Obrót";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Jednostka";
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(121, 258);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 7;
            this.OK.Text = "Ok";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Anuluj
            // 
            this.Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Anuluj.Location = new System.Drawing.Point(202, 258);
            this.Anuluj.Name = "Anuluj";
            this.Anuluj.Size = new System.Drawing.Size(75, 23);
            this.Anuluj.TabIndex = 8;
            this.Anuluj.Text = "Anuluj";
            this.Anuluj.UseVisualStyleBackColor = true;
            // 
            // ZapamietajUstawienia
            // 
            this.ZapamietajUstawienia.AutoSize = true;
            this.ZapamietajUstawienia.Location = new System.Drawing.Point(19, 235);
            this.ZapamietajUstawienia.Name = "ZapamietajUstawienia";
            this.ZapamietajUstawienia.Size = new System.Drawing.Size(131, 17);
            this.ZapamietajUstawienia.TabIndex = 10;
            this.ZapamietajUstawienia.Text = "Zapamiętaj ustawienia";
            this.ZapamietajUstawienia.UseVisualStyleBackColor = true;
            // 
            // SkalaZ
            // 
            this.SkalaZ.FormattingEnabled = true;
            this.SkalaZ.Items.AddRange(new object[] {
            "1,0",
            "0,5",
            "0,2",
            "0,1"});
            this.SkalaZ.Location = new System.Drawing.Point(278, 21);
            this.SkalaZ.Name = "SkalaZ";
            this.SkalaZ.Size = new System.Drawing.Size(68, 21);
            this.SkalaZ.TabIndex = 5;
            this.SkalaZ.Text = "1,0";
            // 
            // cbLessThen17
            // 
            this.cbLessThen17.AutoSize = true;
            this.cbLessThen17.Location = new System.Drawing.Point(267, 235);
            this.cbLessThen17.Name = "cbLessThen17";
            this.cbLessThen17.Size = new System.Drawing.Size(106, 17);
            this.cbLessThen17.TabIndex = 10;
            this.cbLessThen17.Text = "AutoCAD < 2007";
            this.cbLessThen17.UseVisualStyleBackColor = true;
            // 
            // AutoCAD_Parametry
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.Anuluj;
            this.ClientSize = new System.Drawing.Size(389, 287);
            this.Controls.Add(this.cbLessThen17);
            this.Controls.Add(this.ZapamietajUstawienia);
            this.Controls.Add(this.Anuluj);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AutoCAD_Parametry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoCAD Parametry";
            this.Load += new System.EventHandler(this.AutoCAD_Parametry_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Rotation text, passed unchanged into ACAD_block_params.Obrot.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox3;
        /// <summary>
        /// Unit text; GetBlockParametersFromDialog rescales only for mm and m.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox SkalaY;
        private System.Windows.Forms.ComboBox SkalaX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Anuluj;
    }
}
