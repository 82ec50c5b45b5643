using System.Windows.Forms;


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
    partial class AutoCAD_Parametry
    {
        /// <summary>
        /// Sciezka do pliku CAD
        /// </summary>        
        public string PathToCadFile = "";
        /// <summary>
        /// Kod wyniku operacji wstawienia rysunku
        /// </summary>        
        public int returnvalue;
        public bool runningFromEXE;
        private System.Windows.Forms.TextBox alfaX;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.CheckBox ZapamietajUstawienia;
        private System.Windows.Forms.CheckBox RownaSkala;
        private System.Windows.Forms.TextBox alfaY;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton Skala_Alfa;
        private System.Windows.Forms.RadioButton Skala_Sam;
        private ComboBox SkalaZ;
        private CheckBox cbLessThen17;
    }



}
