/*
 * Builds an AutoCAD command-line string that switches to layer 0 and inserts a drawing file as a
 * block with given X, Y and Z scales and a rotation. It then queues that string on the active
 * AutoCAD document. KomendaWstawienia assembles the text and SendToACAD_DLL sends it. The private
 * routine reads scale and unit settings from AP2.Rejestr into out parameters.
 */
namespace PAA_Autodesk
{
    public class Autodesk_Class
    {
        public void Minimalize_PAA_Window()
        {
        }


        //wysyła komendę do ACAD automatycznie
        public bool SendToACAD_DLL(string filepath, ProgZew.ACAD_block_params pars)
        {
            string komunikat = KomendaWstawienia(filepath, pars);

            Autodesk.AutoCAD.ApplicationServices.Document doc;
            // The command goes to whichever drawing is active in AutoCAD when this runs.
            doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            //przekazuje komunikat do ACAD
            doc.SendStringToExecute(komunikat, true, false, true);

            // Returns true on every path. SendStringToExecute only queues the text, so this value
            // says nothing about whether the insert later succeeds.
            return true;
        }

        /// <summary>
        /// The command line input that inserts the file as a block with the given parameters.
        /// </summary>
        public static string KomendaWstawienia(string filepath, ProgZew.ACAD_block_params pars)
        {
            // The two ESC characters cancel any command still running before the new one starts.
            // Each ENTER ends one answer to a prompt.
            char esc = (char)27;
            char enter = (char)13;

            // With scales 1, 1, 1 and Obrot "0", the text runs: ESC ESC _-LAYER, ENTER, _MAKE 0,
            // ENTER, ENTER, then _-INSERT with the quoted path, ENTER, _X 1, ENTER, _Y 1, ENTER,
            // _Z 1, ENTER, _ROTATE 0, ENTER. The second ENTER after _MAKE 0 closes the LAYER
            // command.
            string komunikat =
                esc.ToString() + esc + "_-LAYER" + enter + "_MAKE 0" + enter + enter +
                "_-INSERT " + "\"" + filepath + "\"" + enter + "_X " + pars.skalaX.ToString() + enter +
                "_Y " + pars.skalaY.ToString() + enter + "_Z " + pars.skalaZ.ToString() + enter + "_ROTATE " + pars.Obrot + enter;

            // A culture that writes 1.5 as "1,5" would break the numeric prompts, so every comma
            // becomes a dot. This applies to the whole string, file path included.
            komunikat = komunikat.Replace(',', '.');
            return komunikat;
        }

        /// <summary>
        /// Obrot is always "0". skalaAll is worked out here but is not passed out.
        /// </summary>
        private static void oldsetblockparameters(out string Obrot, out double skalaX, out double skalaY, out double skalaZ)
        {
            AP2.Rejestr rej = new AP2.Rejestr();

            string Parametr_Skala = rej.Parametr_Skala;

            Obrot = "0";

            string Parametr_Jesnostka = rej.Parametr_Jesnostka;

            string Parametr_SkalaXYZ = rej.Parametr_SkalaXYZ;
            // The setting is read as "x;y;z". Empty pieces are dropped, so "2;;3" gives only two
            // items.
            string[] tab = Parametr_SkalaXYZ.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);

            skalaX = 0;
            skalaY = 0;
            skalaZ = 0;
            double skalaAll = 0;

            // If fewer than three items exist, or any of them fails to parse, all three scales
            // fall back to 1. This includes scales that already parsed.
            try
            {
                skalaX = System.Convert.ToDouble(tab[0]);
                skalaY = System.Convert.ToDouble(tab[1]);
                skalaZ = System.Convert.ToDouble(tab[2]);
            }
            catch
            {
                skalaX = 1;
                skalaY = 1;
                skalaZ = 1;
            }

            try
            {
                // A missing or non-numeric overall scale falls back to 1.
                skalaAll = System.Convert.ToDouble(Parametr_Skala);
            }
            catch
            {
                skalaAll = 1;
            }

            // Centimetres are the base unit: "mm" multiplies by 10 and "m" divides by 100, so a
            // scale of 2 becomes 20 or 0.02; any other unit leaves it unchanged.
            switch (Parametr_Jesnostka)
            {
                case "mm":
                    skalaAll *= 10;
                    break;
                case "cm":
                    break;
                case "m":
                    skalaAll /= 100;
                    break;
            }
        }
    }
}
