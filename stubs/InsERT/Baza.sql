-- Zastępnik (stand-in) Subiekt GT: schemat i dane startowe pliku SQLite jednej firmy.
-- Nazwy tabel i kolumn, które czyta SQL projektu (dok__Dokument, kh_AdresyDostawy, adr_Historia,
-- sl_*), są takie jak w Subiekcie; pozostałe służą obiektom zastępnika.

-- Firma (podmiot) i operatorzy
CREATE TABLE pd__Podmiot (pd_Id INTEGER PRIMARY KEY, pd_Nazwa TEXT NOT NULL, pd_NazwaPelna TEXT DEFAULT '',
    pd_NIP TEXT DEFAULT '', pd_Ulica TEXT DEFAULT '', pd_KodPocztowy TEXT DEFAULT '',
    pd_Miejscowosc TEXT DEFAULT '');
CREATE TABLE pd_Uzytkownik (uz_Id INTEGER PRIMARY KEY, uz_Identyfikator TEXT NOT NULL, uz_Nazwa TEXT NOT NULL);

-- Słowniki (czytane przez NormeTor)
CREATE TABLE sl_Magazyn (mag_Id INTEGER PRIMARY KEY, mag_Symbol TEXT NOT NULL, mag_Nazwa TEXT NOT NULL);
CREATE TABLE sl_KategoriaDokumentu (kat_Id INTEGER PRIMARY KEY, kat_Nazwa TEXT NOT NULL);
CREATE TABLE sl_FormaPlatnosci (fp_Id INTEGER PRIMARY KEY, fp_Nazwa TEXT NOT NULL, fp_Typ INTEGER NOT NULL);
CREATE TABLE sl_StawkaVat (vat_Id INTEGER PRIMARY KEY, vat_Nazwa TEXT NOT NULL, vat_Symbol TEXT NOT NULL,
    vat_Stawka NUMERIC NOT NULL, vat_IdPanstwo INTEGER NULL);
CREATE TABLE sl_Panstwo (pa_Id INTEGER PRIMARY KEY, pa_Nazwa TEXT NOT NULL, pa_KodPanstwaUE TEXT NULL);

-- Kontrahenci; kh_Typ: 1 firma, 2 osoba
CREATE TABLE kh__Kontrahent (kh_Id INTEGER PRIMARY KEY, kh_Symbol TEXT NOT NULL, kh_Nazwa TEXT DEFAULT '',
    kh_NazwaPelna TEXT DEFAULT '', kh_NIP TEXT DEFAULT '', kh_PESEL TEXT DEFAULT '',
    kh_Ulica TEXT DEFAULT '', kh_NrDomu TEXT DEFAULT '', kh_NrLokalu TEXT DEFAULT '',
    kh_KodPocztowy TEXT DEFAULT '', kh_Miejscowosc TEXT DEFAULT '',
    kh_Wojewodztwo TEXT DEFAULT '', kh_Powiat TEXT DEFAULT '', kh_IdPanstwo INTEGER DEFAULT 1,
    kh_Telefon TEXT DEFAULT '', kh_Email TEXT DEFAULT '', kh_Typ INTEGER DEFAULT 1,
    kh_Imie TEXT DEFAULT '', kh_Nazwisko TEXT DEFAULT '', kh_Uwagi TEXT DEFAULT '',
    kh_IdNabywcaPlatnik INTEGER NULL);
CREATE UNIQUE INDEX ix_kh_Symbol ON kh__Kontrahent (kh_Symbol);

-- Adresy (historia adresów) i adresy dostaw kontrahentów
CREATE TABLE adr_Historia (adrh_Id INTEGER PRIMARY KEY, adrh_Nazwa TEXT DEFAULT '',
    adrh_Ulica TEXT DEFAULT '', adrh_NrDomu TEXT DEFAULT '', adrh_NrLokalu TEXT DEFAULT '',
    adrh_Kod TEXT DEFAULT '', adrh_Miejscowosc TEXT DEFAULT '', adrh_IdPanstwo INTEGER DEFAULT 1,
    adrh_Telefon TEXT DEFAULT '');
CREATE TABLE kh_AdresyDostawy (adk_Id INTEGER PRIMARY KEY, adk_IdKhnt INTEGER NOT NULL, adk_IdAdresuHist INTEGER NOT NULL,
    adk_Domyslny INTEGER DEFAULT 0);

-- Towary i usługi; tw_Rodzaj: 1 towar, 2 usługa; tw_Pole1..8: pola własne
CREATE TABLE tw__Towar (tw_Id INTEGER PRIMARY KEY, tw_Symbol TEXT NOT NULL, tw_Nazwa TEXT DEFAULT '',
    tw_Opis TEXT DEFAULT '', tw_Rodzaj INTEGER DEFAULT 1, tw_JednMiary TEXT DEFAULT 'szt.',
    tw_IdVatSp INTEGER DEFAULT 1, tw_IdVatZak INTEGER DEFAULT 1, tw_PKWiU TEXT DEFAULT '',
    tw_DostSymbol TEXT DEFAULT '', tw_Uwagi TEXT DEFAULT '', tw_PodstKodKresk TEXT DEFAULT '',
    tw_CenaKartotekowa NUMERIC DEFAULT 0,
    tw_Pole1 TEXT DEFAULT '', tw_Pole2 TEXT DEFAULT '', tw_Pole3 TEXT DEFAULT '',
    tw_Pole4 TEXT DEFAULT '', tw_Pole5 TEXT DEFAULT '', tw_Pole6 TEXT DEFAULT '',
    tw_Pole7 TEXT DEFAULT '', tw_Pole8 TEXT DEFAULT '');
CREATE UNIQUE INDEX ix_tw_Symbol ON tw__Towar (tw_Symbol);
-- Ceny według poziomów (1..10); tc_Narzut w procentach od ceny kartotekowej
CREATE TABLE tw_Cena (tc_IdTowar INTEGER NOT NULL, tc_Poziom INTEGER NOT NULL, tc_CenaNetto NUMERIC DEFAULT 0,
    tc_CenaBrutto NUMERIC DEFAULT 0, tc_Narzut NUMERIC DEFAULT 0, PRIMARY KEY (tc_IdTowar, tc_Poziom));
-- Dodatkowe kody kreskowe (kod podstawowy jest w tw_PodstKodKresk)
CREATE TABLE tw_KodKreskowy (kk_Id INTEGER PRIMARY KEY, kk_IdTowar INTEGER NOT NULL, kk_Kod TEXT NOT NULL);
-- Dodatkowe jednostki miary (podstawowa jest w tw_JednMiary)
CREATE TABLE tw_JednMiary (jm_IdTowar INTEGER NOT NULL, jm_Symbol TEXT NOT NULL, jm_Przelicznik NUMERIC DEFAULT 1,
    PRIMARY KEY (jm_IdTowar, jm_Symbol));

-- Dokumenty; numeracja w obrębie dok_Symbol i dok_Rok (pełny numer np. 'FS 1/2026').
-- dok_PlatnikId: kontrahent (nabywca/dostawca), dok_OdbiorcaId: odbiorca.
CREATE TABLE dok__Dokument (dok_Id INTEGER PRIMARY KEY, dok_Typ INTEGER NOT NULL, dok_Podtyp INTEGER DEFAULT 0,
    dok_Symbol TEXT NOT NULL, dok_Nr INTEGER NOT NULL, dok_Rok INTEGER NOT NULL, dok_NrPelny TEXT NOT NULL,
    dok_NrPelnyOryg TEXT DEFAULT '', dok_MagId INTEGER NOT NULL, dok_DoMagId INTEGER NULL,
    dok_PlatnikId INTEGER NULL, dok_OdbiorcaId INTEGER NULL, dok_RolaOdbiorcy INTEGER DEFAULT 0,
    dok_AdresDostawyId INTEGER NULL, dok_KatId INTEGER NULL,
    dok_DataWyst DATETIME NOT NULL, dok_DataMag DATETIME NULL, dok_DataOtrzym DATETIME NULL,
    dok_DataZakonczenia DATETIME NULL, dok_TerminRealizacji DATETIME NULL, dok_PlatTermin DATETIME NULL,
    dok_Uwagi TEXT DEFAULT '', dok_Waluta TEXT DEFAULT 'PLN', dok_WalutaKurs NUMERIC DEFAULT 1,
    dok_CenyNaliczBrutto INTEGER DEFAULT 0, dok_Rabat NUMERIC DEFAULT 0,
    dok_WartNetto NUMERIC DEFAULT 0, dok_WartVat NUMERIC DEFAULT 0, dok_WartBrutto NUMERIC DEFAULT 0,
    dok_KwDoZaplaty NUMERIC DEFAULT 0,
    dok_PlatGotowka NUMERIC DEFAULT 0, dok_PlatPrzelew NUMERIC DEFAULT 0,
    dok_PlatKartaId INTEGER DEFAULT 0, dok_PlatKarta NUMERIC DEFAULT 0,
    dok_PlatKredytId INTEGER DEFAULT 0, dok_PlatKredyt NUMERIC DEFAULT 0,
    dok_PlatRatyId INTEGER DEFAULT 0, dok_PlatRaty NUMERIC DEFAULT 0,
    dok_Status INTEGER DEFAULT 0, dok_Rezerwacja INTEGER DEFAULT 0,
    dok_FormaDokumentu INTEGER DEFAULT 0, dok_TransakcjaKod INTEGER DEFAULT 0,
    dok_RodzajOperacjiVat INTEGER DEFAULT 0, dok_MetodaKasowa INTEGER DEFAULT 0,
    dok_PodzielonaPlatnosc INTEGER DEFAULT 0);
CREATE UNIQUE INDEX ix_dok_Nr ON dok__Dokument (dok_Symbol, dok_Rok, dok_Nr);

-- Pozycje dokumentów; ceny i wartości przed (…Przed) i po rabacie; ob_TowId NULL = usługa jednorazowa
CREATE TABLE dok_Pozycja (ob_Id INTEGER PRIMARY KEY, ob_DokHanId INTEGER NOT NULL, ob_Lp INTEGER NOT NULL,
    ob_TowId INTEGER NULL, ob_UslJednNazwa TEXT NULL, ob_UslJednPKWiU TEXT NULL, ob_Jm TEXT DEFAULT 'szt.',
    ob_Ilosc NUMERIC DEFAULT 1, ob_VatId INTEGER NOT NULL, ob_VatProc NUMERIC DEFAULT 0,
    ob_Rabat NUMERIC DEFAULT 0,
    ob_CenaNettoPrzed NUMERIC DEFAULT 0, ob_CenaBruttoPrzed NUMERIC DEFAULT 0,
    ob_CenaNetto NUMERIC DEFAULT 0, ob_CenaBrutto NUMERIC DEFAULT 0,
    ob_WartNettoPrzed NUMERIC DEFAULT 0, ob_WartBruttoPrzed NUMERIC DEFAULT 0,
    ob_WartNetto NUMERIC DEFAULT 0, ob_WartBrutto NUMERIC DEFAULT 0,
    ob_KodDostawy TEXT NULL, ob_Opis TEXT NULL);

-- Dane startowe
INSERT INTO pd__Podmiot (pd_Id, pd_Nazwa, pd_NazwaPelna, pd_NIP, pd_Ulica, pd_KodPocztowy, pd_Miejscowosc) VALUES
    (1, 'Firma Demonstracyjna', 'Firma Demonstracyjna Sp. z o.o.', '1234563218', 'ul. Przykładowa 1', '00-001', 'Warszawa');
INSERT INTO pd_Uzytkownik (uz_Id, uz_Identyfikator, uz_Nazwa) VALUES
    (1, 'Szef', 'Szef');
INSERT INTO sl_Magazyn (mag_Id, mag_Symbol, mag_Nazwa) VALUES
    (1, 'MAG', 'Magazyn główny'),
    (2, 'MAG2', 'Magazyn pomocniczy');
INSERT INTO sl_KategoriaDokumentu (kat_Id, kat_Nazwa) VALUES
    (1, 'Sprzedaż'),
    (2, 'Zakup'),
    (3, 'Import');
INSERT INTO sl_FormaPlatnosci (fp_Id, fp_Nazwa, fp_Typ) VALUES
    (1, 'Gotówka', 99),
    (2, 'Przelew', 98),
    (3, 'Karta płatnicza', 1),
    (4, 'Kredyt kupiecki', 0),
    (5, 'Raty', 3);
INSERT INTO sl_Panstwo (pa_Id, pa_Nazwa, pa_KodPanstwaUE) VALUES
    (1, 'Polska', 'PL'),
    (2, 'Niemcy', 'DE'),
    (3, 'Czechy', 'CZ'),
    (4, 'Wielka Brytania', NULL);
INSERT INTO sl_StawkaVat (vat_Id, vat_Nazwa, vat_Symbol, vat_Stawka, vat_IdPanstwo) VALUES
    (1, '23%', '23', 23, NULL),
    (2, '8%', '8', 8, NULL),
    (3, '5%', '5', 5, NULL),
    (4, '0%', '0', 0, NULL),
    (5, 'zw', 'zw', 0, NULL),
    (6, 'oo', 'oo', 0, NULL),
    (7, 'np', 'np', 0, NULL),
    (8, '19%', 'DE19', 19, 2),
    (9, '21%', 'CZ21', 21, 3);
