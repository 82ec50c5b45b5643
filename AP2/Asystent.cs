using System.Windows.Forms;

namespace AP2
{
    /// <summary>
    /// The assistant's four panels, joined as one in a host control: the recent-items strip and
    /// the toolbar on top, the catalogue tree above the content pane below them. The desktop
    /// window (PAA_StartForm) and the AutoCAD palette (Paleta_Asystenta) each hold one.
    /// </summary>
    public class Asystent
    {
        public readonly PanelControl.PAA_Panel_Control PanelKontrolny = new PanelControl.PAA_Panel_Control();
        public readonly Eksplorer.PanelExplorer PanelEksplorera = new Eksplorer.PanelExplorer();
        public readonly Wyswietlanie.Panel_Wyswietlanie PanelWyswietlania = new Wyswietlanie.Panel_Wyswietlanie();
        public readonly OstatnioUzywane.PAA_Panel_OstatnioUzywane PanelOstatnioUzywane = new OstatnioUzywane.PAA_Panel_OstatnioUzywane();

        /// <param name="runningFromEXE">true in the desktop program, false inside AutoCAD.</param>
        /// <param name="ikona">The tray icon for the mail notice, or null for none.</param>
        public Asystent(Control host, bool runningFromEXE, NotifyIcon ikona)
        {
            SplitContainer podzial = new SplitContainer();
            podzial.Orientation = Orientation.Horizontal;
            podzial.Size = host.ClientSize;
            podzial.SplitterDistance = podzial.Height * 2 / 5;
            podzial.Dock = DockStyle.Fill;
            PanelEksplorera.Dock = DockStyle.Fill;
            PanelWyswietlania.Dock = DockStyle.Fill;
            podzial.Panel1.Controls.Add(PanelEksplorera);
            podzial.Panel2.Controls.Add(PanelWyswietlania);
            PanelKontrolny.Dock = DockStyle.Top;
            PanelOstatnioUzywane.Dock = DockStyle.Top;
            host.Controls.Add(podzial);
            host.Controls.Add(PanelKontrolny);
            host.Controls.Add(PanelOstatnioUzywane);

            PanelKontrolny.PanelEksplorera = PanelEksplorera;
            PanelKontrolny.PanelWyswietlania = PanelWyswietlania;
            PanelKontrolny.PanelOstatnioUzywane = PanelOstatnioUzywane;
            PanelKontrolny.notifyIcon_test = ikona;
            PanelKontrolny.runningFromEXE = runningFromEXE;
            PanelEksplorera.PanelKontrolny = PanelKontrolny;
            PanelEksplorera.PanelOstatnioUzywane = PanelOstatnioUzywane;
            PanelEksplorera.PanelWyświetlanie = PanelWyswietlania;
            PanelWyswietlania.PanelKontrolny = PanelKontrolny;
            PanelWyswietlania.PanelOstatnioUzywane = PanelOstatnioUzywane;
            PanelOstatnioUzywane.PanelKontrolny = PanelKontrolny;
            PanelOstatnioUzywane.PanelEksplorera = PanelEksplorera;
            PanelOstatnioUzywane.PanelWyswietlania = PanelWyswietlania;
            // Strip mode shrinks a main window; a palette has none.
            PanelOstatnioUzywane.BLOKUJ_OKNO_BOOL = runningFromEXE;
        }

        /// <summary>
        /// Shows the splash and sets the panels going; the splash closes when they are ready.
        /// </summary>
        public void Uruchom()
        {
            PanelKontrolny.PanelPowitalny.Show();
            PanelKontrolny.PanelPowitalny.Refresh();
            PanelKontrolny.InicjalizacjaKomponentow();
        }
    }
}
