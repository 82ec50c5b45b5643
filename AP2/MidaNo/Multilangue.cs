/*
 * Holds one public string per message of the user interface. Each field stays null until the
 * loader sets it. One instance is handed around: the mail worker gets it through Thread_Poczta and
 * the login dialog through its constructor, and both read the fields directly rather than through
 * a lookup.
 */
namespace MidaNo
{
    /// <summary>
    /// The program's texts in the chosen language; PAA_Panel_Control.Language_ZaladujMeldunki
    /// fills them from the language file, and the panels and dialogs read them.
    /// </summary>
    public class Multilangue
    {
        /// <summary>
        /// app_anuluj and app_ok become the Cancel and OK captions of LoginPasswdWebAccount.
        /// </summary>
        public string app_anuluj;
        public string app_ok;
        public string brak_danych;
        public string błąd_dostępu_do_bazy_danych;
        public string danetechniczne;
        public string danetechniczne_Jednostka;
        public string danetechniczne_Nazwa;
        public string danetechniczne_Wartosc;
        public string detale;
        public string inne;
        public string kalkulacje;
        public string katalog;
        public string katalog_data;
        public string katalog_nazwa;
        public string kontakt;
        public string msg_Kliknij_OK_aby_otworzyc_DWF;
        public string o_firmie;
        public string opisy;
        public string pliki;
        public string poczta_Brak_nowych_wiadomości;
        /// <summary>
        /// The mail worker turns each literal backslash-n pair in this text into a real line break
        /// before it shows the warning balloon.
        /// </summary>
        public string poczta_Dostęp_do_poczty_w_serwisie_Archispace_jest_niemożliwy;
        /// <summary>
        /// Goes on its own line under the unread count in the mail balloon.
        /// </summary>
        public string poczta_Kliknij_tu_aby_przejść_do_serwisu_wwwarchispacepl;
        public string poczta_Kliknij_tu_aby_sprawdzić_pocztę;
        /// <summary>
        /// The "$" in this text is replaced by the full unread count, mail.allUnread.
        /// </summary>
        public string poczta_Masz_nieprzeczytanych_wiadomości;
        /// <summary>
        /// The "$" in this text is replaced by the new messages since the last reply, allUnread
        /// minus last_Unread, and is never less than zero: 5 unread after 3 gives "2", and 2 after
        /// 4 gives "0".
        /// </summary>
        public string poczta_Masz_nowe_wiadomości;
        public string rysunki;
        public string searchpanel_wszystkie;
        public string searchpanel_wynikiwyszukiwania;
        public string searchpanel_wyszukaj;
        public string searchpanel_znaleziono;
        public string sync_Biblioteki_użytkowników_w_serwisie_wwwarchispacepl;
        public string sync_BrakPolączeniaZInternetem;
        /// <summary>
        /// sync_Login_do_serwisu_www_archispace_pl and sync_Zapamietaj_hasło replace the built-in
        /// Polish heading and checkbox caption of the login dialog.
        /// </summary>
        public string sync_Login_do_serwisu_www_archispace_pl;
        public string sync_Pobrano;
        public string sync_Podany_login_lub_hasło_jest_nieprawidłowe;
        public string sync_Pomoc;
        public string sync_Synchronizacja_zakończona_pomyślnie;
        public string sync_Trwa_synchronizacja_baz_Chcesz_przerwać_ten_proces;
        public string sync_Twoja_baza_danych_jest_aktualna;
        public string sync_Twoja_baza_danych_wymaga_aktualizacji_Czy_chcesz_ją_teraz_zaktualizować;
        public string sync_Zalogowany_jako;
        public string sync_Zapamietaj_hasło;
        public string sync_co_nowego_w_tej_wersji_programu;
        public string ulubione;
        public string wloz_plyte_cd;
        public string wzory_ulozen;
        public string zapisz_jako;
        public string zdjecia;
    }
}
