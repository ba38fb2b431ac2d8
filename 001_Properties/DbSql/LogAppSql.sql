-- IxnoRia "VT Güncelle" betiği: servisin okuduğu, Logo'da olmayan nesneler (DV_ tabloları, VALVONIX_ görünümleri, prosedürler).
-- Program çalıştırmadan önce 001 (firma no), _01_ (dönem no) ve DBADI (veritabanı adı) işaretlerini değiştirir, betiği GO
-- satırlarından böler ve hepsini tek işlemde (transaction) uygular. Tekrar çalıştırılabilir: tablolar yoksa açılır,
-- görünüm ve prosedürler CREATE OR ALTER ile yenilenir (SQL Server 2016 SP1 ve sonrası).

-- DV_PROC_001_01_ITEMS: StokController.StokListeleProc -> BllDvItemsProc.GetDvItemsProcAsync (DvItemsProc kolonları).
-- Stokun birim satırları; fiyat, cariye (kod, özel kod, yetki kodu) uyan geçerli satış fiyatı; miktar, tüm ambarların eldeki toplamı.
CREATE OR ALTER PROCEDURE DV_PROC_001_01_ITEMS
    @StokId INT = 0,
    @ClientCode NVARCHAR(50) = N'',
    @clSpecode NVARCHAR(50) = N'',
    @ClCyphcode NVARCHAR(50) = N''
AS
BEGIN
    SET NOCOUNT ON;
    SELECT
        U.LOGICALREF AS BIRIM_ID_,
        I.LOGICALREF AS STOK_ID_,
        L.LOGICALREF AS BIRIM_SATIR_ID_,
        L.CODE AS BIRIM_KODU_,
        L.NAME AS BIRIM_ADI_,
        U.CONVFACT1 AS CARPAN1_,
        U.CONVFACT2 AS CARPAN2_,
        I.CODE AS STOK_KODU_,
        I.NAME AS STOK_ADI_,
        I.CYPHCODE AS YETKI_KODU_,
        I.SPECODE AS OZEL_KODU1_,
        I.SPECODE2 AS OZEL_KODU2_,
        I.SPECODE3 AS OZEL_KODU3_,
        I.SPECODE4 AS OZEL_KODU4_,
        I.SPECODE5 AS OZEL_KODU5_,
        I.STGRPCODE AS GRUP_KODU_,
        I.VAT AS KDV_ORANI_,
        F.PRICE AS FIYAT_,
        M.ONHAND AS MIKTAR_,
        B.BARCODE AS BARCODE_,
        I.UNITSETREF AS BIRIM_SET_ID_,
        I.TRACKTYPE AS TRACK_TYPE_,
        L.MAINUNIT AS MAIN_UNIT_
    FROM LG_001_ITEMS I
    JOIN LG_001_ITMUNITA U ON U.ITEMREF = I.LOGICALREF
    JOIN LG_001_UNITSETL L ON L.LOGICALREF = U.UNITLINEREF
    OUTER APPLY (SELECT TOP 1 X.BARCODE FROM LG_001_UNITBARCODE X WHERE X.ITMUNITAREF = U.LOGICALREF ORDER BY X.LINENR) B
    OUTER APPLY (SELECT TOP 1 P.PRICE FROM LG_001_PRCLIST P
                 WHERE P.CARDREF = I.LOGICALREF AND P.UOMREF = L.LOGICALREF AND P.PTYPE = 2 AND P.ACTIVE = 0
                   AND P.CLIENTCODE IN (N'', N'*', @ClientCode) AND P.CLSPECODE IN (N'', N'*', @clSpecode) AND P.CLCYPHCODE IN (N'', N'*', @ClCyphcode)
                   AND CAST(GETDATE() AS DATE) BETWEEN ISNULL(P.BEGDATE, '19000101') AND ISNULL(P.ENDDATE, '99991231')
                 ORDER BY P.CLIENTCODE DESC, P.CLSPECODE DESC, P.CLCYPHCODE DESC, P.PRIORITY) F
    OUTER APPLY (SELECT SUM(S.ONHAND) AS ONHAND FROM LV_001_01_STINVTOT S WHERE S.STOCKREF = I.LOGICALREF AND S.INVENNO = -1) M
    WHERE I.ACTIVE = 0 AND (@StokId = 0 OR I.LOGICALREF = @StokId);
END
GO

-- DavBackup: TanimlarController.YedekAl. Yedek, TanimlarController.YedekListele'nin listelediği C:\Backup klasörüne yazılır
-- (SQL Server servisle aynı makinede). Klasör yoksa açılır.
CREATE OR ALTER PROCEDURE DavBackup
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @dosya NVARCHAR(260) = N'C:\Backup\DBADI_' + CONVERT(NVARCHAR(8), GETDATE(), 112) + N'_'
        + REPLACE(CONVERT(NVARCHAR(8), GETDATE(), 108), N':', N'') + N'.bak';
    EXEC master.dbo.xp_create_subdir N'C:\Backup';
    BACKUP DATABASE [DBADI] TO DISK = @dosya WITH INIT;
END
GO

-- Dav_001_Maliyetlendir: TanimlarController.Maliyetlendir. BllUretim.UretimMaliyetlendirme'nin kuralı, tüm fişler için:
-- aynı belge numaralı (DOCODE) sarf ve fire fişlerinin (TRCODE 11, 12) toplam tutarı, o belge numaralı üretimden giriş
-- fişine (TRCODE 13) ve onun ilk satırına maliyet olarak yazılır.
CREATE OR ALTER PROCEDURE Dav_001_Maliyetlendir
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE G SET G.NETTOTAL = S.TOPLAM
    FROM LG_001_01_STFICHE G
    JOIN (SELECT DOCODE, SUM(ISNULL(NETTOTAL, 0)) AS TOPLAM FROM LG_001_01_STFICHE WHERE TRCODE IN (11, 12) GROUP BY DOCODE) S
        ON S.DOCODE = G.DOCODE
    WHERE G.TRCODE = 13;

    UPDATE L SET L.VAT = 0, L.PRICE = G.NETTOTAL / NULLIF(L.AMOUNT, 0), L.LINENET = G.NETTOTAL
    FROM LG_001_01_STLINE L
    JOIN LG_001_01_STFICHE G ON G.LOGICALREF = L.STFICHEREF
    WHERE G.TRCODE = 13
      AND G.DOCODE IN (SELECT DOCODE FROM LG_001_01_STFICHE WHERE TRCODE IN (11, 12))
      AND L.LOGICALREF = (SELECT MIN(X.LOGICALREF) FROM LG_001_01_STLINE X WHERE X.STFICHEREF = G.LOGICALREF);
END
GO
