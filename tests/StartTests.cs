using System.Windows.Forms;
using MidaNo;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_joins_the_panels_loads_the_texts_and_fills_the_library_combo()
        {
            Setup.ClearLibraries();
            AP2.PAA_StartForm form = Setup.StartProgram("en");
            try
            {
                AP2.Asystent a = form.asystent;
                Assert.Equal("PAA_StartForm", form.Name);
                Assert.True(Wyswietlanie.Panel_Wyswietlanie.runningFromEXE);

                // Texts come from the language files through result.ini.
                Multilangue t = a.PanelKontrolny.tekstyopisow;
                Assert.Equal("Favourites", t.ulubione);
                Assert.Equal("Drawings", t.rysunki);
                Assert.Equal("Add to favourites", a.PanelEksplorera.TRV_Menu_Right.Items["TSMI_AddToUlubione"].Text);

                // With no library registered the combo holds the favourites entry only, and
                // the splash is closed.
                ComboBox combo = a.PanelKontrolny.DataBaseComboBox;
                Assert.Single(combo.Items);
                Assert.Equal("Favourites", combo.Items[0].ToString());
                Assert.False(a.PanelKontrolny.PanelPowitalny.Visible);
                Assert.True(a.PanelKontrolny.newThread.IsAlive);
            }
            finally
            {
                Setup.Close(form);
            }
        }
    }
}
