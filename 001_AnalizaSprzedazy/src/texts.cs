/*
 * Declares one table of named string constants for the AnalizaSprzedazy namespace, so other code
 * can use a fixed string value through an upper-case C# name instead of retyping the literal.
 * Nothing here runs. Every member is a const field, so the compiler puts the literal at each place
 * the name is used, and there is no state, initialisation or call order to respect. The values mix
 * several spelling schemes: camelCase, dot-separated, underscore-separated and PascalCase. Many
 * values do not match their names letter for letter, so when tracing behaviour, go by the quoted
 * value, because the name exists only at compile time.
 */
namespace AnalizaSprzedazy
{
    internal partial class texts
    {
        /// <summary>
        /// Renaming a constant changes only the identifier callers type, while changing the quoted
        /// value changes the string every user receives. For example, each use of texts.LOGIN
        /// compiles to the literal "login", so editing that literal affects all of them at once.
        /// </summary>
        public const string LOGIN = "login";
        public const string ABOUTFORMVERSIONVALIDUNTIL = "aboutFormVersionValidUntil";
        public const string FILEEXPORTSAVEDITEMS = "fileExportSavedItems";
        public const string QUESTIONSURETOCHANGELANGUAGE = "questionSureToChangeLanguage";
        public const string INFOPERSONALNUMBERLABEL = "infoPersonalNumberLabel";
        /// <summary>
        /// The value ends in "DayMenu" rather than "Daily", so searching other files for the
        /// constant's name will not find the string. Search for the quoted value instead. The next
        /// two constants behave the same way, ending in "SumMenu" and "AllName" instead of "Sum"
        /// and "All".
        /// </summary>
        public const string TIMESERVICESDAILY = "timeServicesDayMenu";
        public const string TIMESERVICESSUM = "timeServicesSumMenu";
        public const string TIMESERVICESALL = "timeServicesAllName";
        /// <summary>
        /// The lanStatus constants are scattered through the class in no numeric order. Checked one
        /// by one, LANSTATUS0 through LANSTATUS10 are declared here, eleven in all. The trailing
        /// number of each value equals the one in its name, so LANSTATUS7 carries "lanStatus7" and
        /// LANSTATUS10 carries "lanStatus10".
        /// </summary>
        public const string LANSTATUS7 = "lanStatus7";
        public const string DATABACKUPFORMDOWNLOADFILTERALL = "dataBackupFormDownloadFilterAll";
        public const string CHOOSEFILTEROPTIONS = "chooseFilterOptions";
        public const string INFOCURRENCY = "infoCurrency";
        public const string REPORTSNUMBERSERROR = "reportsNumbersError";
        /// <summary>
        /// The value keeps an upper-case "CRC" inside an otherwise camelCase string. C# string
        /// equality is ordinal and case-sensitive by default, so "incorrectCrc" would count as a
        /// different value.
        /// </summary>
        public const string INCORRECTCRC = "incorrectCRC";
        public const string FILTEROPTIONSTEXTNAMEFILTER = "filterOptionsTextNameFilter";
        public const string ARTICLESSALETABPACKAGES = "articlesSaleTabPackages";
        /// <summary>
        /// For this name the underscore sits where the value has a dot, giving "serv.block". Most
        /// REP_, PAY_, RCPT_ and SERV_ names below follow that dotted form, but not all do:
        /// SERV_TEST_PRINTER has "serv_test_printer" and RCPT_COPY has "rcpt_copy". Check the
        /// quoted value rather than inferring it from the underscores.
        /// </summary>
        public const string SERV_BLOCK = "serv.block";
        public const string FILTEROPTIONSHOURFILTERTO = "filterOptionsHourFilterTo";
        public const string SALEINFOFORMCOLUMNTAX = "saleInfoFormColumnTax";
        /// <summary>
        /// This value starts with the upper-case "NAK", unlike the lower-case start of most values
        /// here, so a lower-case version would not match it in a case-sensitive comparison.
        /// NAKONINIT ("NAKOnInit") and ECRNOTRESPONDING ("ECRnotResponding") also start with
        /// capitals.
        /// </summary>
        public const string NAKRESPONSE = "NAKResponse";
        public const string DATAPRINTFORMDETAILEDREPORTTEXT = "dataPrintFormDetailedReportText";
        public const string CAP = "cap";
        public const string HOURSALERECEIPTSTITLE = "hourSaleReceiptsTitle";
        /// <summary>
        /// The value repeats the name's letters "Quantiry" exactly. Only the value reaches the code
        /// that uses the constant, so editing it produces a different string, while editing only
        /// the name breaks the references to the constant.
        /// </summary>
        public const string PACKAGEQUANTIRYEXPORTNAME = "packageQuantiryExportName";
        /// <summary>
        /// The z and x package constants differ only in their last character. The same .x/.z
        /// pairing recurs for dealer_sales, sales_item, group and clerk further down, each pair
        /// yielding two separate values that share everything before the final dot.
        /// </summary>
        public const string REP_PACKAGE_Z = "rep.package.z";
        public const string REP_PACKAGE_X = "rep.package.x";
        public const string LANSTATUS3 = "lanStatus3";
        /// <summary>
        /// Only the first underscore of this name became a dot; the second stays inside the value
        /// as "item_stat". So the underscores in a name do not show which parts of the value are
        /// dot-separated. REP_DEALER_SALES_X, whose value is "rep.dealer_sales.x", has the same
        /// mix.
        /// </summary>
        public const string REP_ITEM_STAT = "rep.item_stat";
        /// <summary>
        /// The name's "1B" is a lower-case "1b" in the value. Counted here, exportPdfTitle1 through
        /// exportPdfTitle6 plus this 1b variant are declared, out of order. The HTML export titles
        /// have a matching 1b variant next to exportHtmlTitle1 through exportHtmlTitle5.
        /// </summary>
        public const string EXPORTPDFTITLE1B = "exportPdfTitle1b";
        public const string PROGRAMINVALIDCLOSEBUTTON = "programInvalidCloseButton";
        public const string DATAPRINTFORMCHECKALLBUTTON = "dataPrintFormCheckAllButton";
        public const string PRINTINGDAYNUMBER = "printingDayNumber";
        public const string PRINTINGTITLE = "printingTitle";
        public const string OPTIONSFORMSELECTGROUP = "optionsFormSelectGroup";
        public const string CANCELEDITEMSINRECEIPTSINFO = "canceledItemsInReceiptsInfo";
        /// <summary>
        /// The doc_ values keep underscores and contain no dots. Like this one, every DOC_ constant
        /// in this class has a value of the form "doc_" followed by lower-case words joined with
        /// underscores, for example "doc_time_shift" and "doc_overdue_day".
        /// </summary>
        public const string DOC_OVERDUE_TRAN = "doc_overdue_tran";
        public const string MENUFISCALDATACOPY = "menuFiscalDataCopy";
        /// <summary>
        /// This value has two dots, "rep.dealer_sales.x". The x/z choice is its last dot-separated
        /// segment, and it pairs with REP_DEALER_SALES_Z further down, whose value differs only in
        /// that final letter.
        /// </summary>
        public const string REP_DEALER_SALES_X = "rep.dealer_sales.x";
        public const string CHARTFORMLINETYPE = "chartFormLineType";
        public const string PRINTINGNONEMPTYPACKAGEPRINTQUESTION = "printingNonEmptyPackagePrintQuestion";
        public const string DATAPRINTFORMARTICLESCHANGEREPORTTEXT = "dataPrintFormArticlesChangeReportText";
        public const string PAYMENTSTOTALCONSTTEXT = "paymentsTotalConstText";
        public const string ARTICLESSALETABFILTER = "articlesSaleTabFilter";
        public const string DAYVIEWERDAILYREPORTCHECKBOX = "dayViewerDailyReportCheckbox";
        public const string READCANCELEDERROR = "readCanceledError";
        public const string SALEHISTORYBESTSELLERS = "saleHistoryBestsellers";
        public const string UNKNOWNLABELERROR = "unknownLabelError";
        public const string OPTIONSFORMFILTERWINDOWVISIBLE = "optionsFormFilterWindowVisible";
        public const string CONNECTDIALOGSPEEDLABEL = "connectDialogSpeedLabel";
        /// <summary>
        /// These parity strings come as three separate values, none, even and odd, each prefixed
        /// with "connectDialogParity". They share the prefix, so only their ending tells them
        /// apart.
        /// </summary>
        public const string CONNECTDIALOGPARITYLABEL = "connectDialogParityLabel";
        public const string CONNECTDIALOGPARITYNONE = "connectDialogParityNone";
        public const string CONNECTDIALOGPARITYEVEN = "connectDialogParityEven";
        public const string CONNECTDIALOGPARITYODD = "connectDialogParityOdd";
        public const string DAYVIEWERCOLUMNRECEIPTNUMBER = "dayViewerColumnReceiptNumber";
        /// <summary>
        /// Several short values here are also the leading part of longer ones: "inv" and
        /// "inv.verify", "rcpt" and "rcpt.cancel", "cap" alone. Code that keeps them apart has to
        /// compare whole values, because a prefix test on "inv" would also accept "inv.verify".
        /// </summary>
        public const string INV = "inv";
        public const string LANAUTHERROR = "lanAuthError";
        public const string CHARTMENUBESTSELLERSTEXT = "chartMenuBestsellersText";
        public const string PACKAGESINFOFORMCOLUMNNUMBER = "packagesInfoFormColumnNumber";
        public const string FTPCONNECTIONERROR = "ftpConnectionError";
        public const string CARDREADINGDIALOGUNIQUENUMBER = "cardReadingDialogUniqueNumber";
        public const string NOSALEDATA = "noSaleData";
        public const string CARDREADINGDIALOGFILESAFTERFILTER = "cardReadingDialogFilesAfterFilter";
        public const string SALEINFOFORMCLOSEBUTTON = "saleInfoFormCloseButton";
        public const string REP_SET_POSID = "rep.set_posid";
        public const string ARTICLESSALETABTOTALPACKAGES = "articlesSaleTabTotalPackages";
        public const string DAYVIEWERMENUCHECKEDRECEIPT = "dayViewerMenuCheckedReceipt";
        public const string CHOOSEFILTERINCORRECTVALUE = "chooseFilterIncorrectValue";
        public const string CANNOTREADEXCEPTION = "cannotReadException";
        public const string SALEINFOFORMCOLUMNQUANTITY = "saleInfoFormColumnQuantity";
        public const string REP_CONST_TEXT = "rep.const_text";
        public const string DAYSLISTTOOLTIP = "daysListToolTip";
        public const string OPTIONSFORMSELECTGROUPSELECTEDCANCELEDCOLOR = "optionsFormSelectGroupSelectedCanceledColor";
        /// <summary>
        /// "rep.x" is a two-segment value. It is not the x member of a pair in this file, because
        /// no constant with the value "rep.z" is declared here.
        /// </summary>
        public const string REP_X = "rep.x";
        /// <summary>
        /// The value has a lower-case "no" right after "connectDialog", giving
        /// "connectDialognoSerialPortsError". Ordinal comparison is case-sensitive, so
        /// "connectDialogNoSerialPortsError" would be a different string.
        /// </summary>
        public const string CONNECTDIALOGNOSERIALPORTSERROR = "connectDialognoSerialPortsError";
        public const string CANCELEDRECEIPTSTEXTSTATUS = "canceledReceiptsTextStatus";
        public const string CHARTMENUWHOLEPERIODARTICLEHISTORY = "chartMenuWholePeriodArticleHistory";
        public const string EXPORTFILETXT = "exportFileTXT";
        public const string SERV_ACCESS_CODES = "serv.access_codes";
        public const string CHARTMENUDAYBESTSELLERS = "chartMenuDayBestsellers";
        public const string FILTEROPTIONSTODATE = "filterOptionsToDate";
        public const string DATABACKUPFORMCHOOSEDIRBUTTON = "dataBackupFormChooseDirButton";
        public const string CHARTMENUWHOLEPERIODSALE = "chartMenuWholePeriodSale";
        public const string REP_OPERATORS = "rep.operators";
        public const string LANSTATUS4 = "lanStatus4";
        /// <summary>
        /// Among the pay.* values declared here are "pay.transfer", "pay.out", "pay.in",
        /// "pay.inout" and "pay.in_first". "pay.in" is a prefix of "pay.inout" and "pay.in_first",
        /// so telling them apart needs the full string.
        /// </summary>
        public const string PAY_TRANSFER = "pay.transfer";
        public const string PERIODGROUPALL = "periodGroupAll";
        public const string FILTERTABAPPLYFILTERBUTTON = "filterTabApplyFilterButton";
        public const string PAY_OUT = "pay.out";
        public const string REP_DAY = "rep.day";
        public const string COMMUNICATIONERROR = "communicationError";
        public const string DATAPRINTFORMPAYINTEXT = "dataPrintFormPayInText";
        public const string OPTIONSFORMWINDOWOPTIONSGROUPRESTOREPOSITION = "optionsFormWindowOptionsGroupRestorePosition";
        public const string ARTICLESDATALISTTOOLTIP = "articlesDataListToolTip";
        public const string MENUFISCALARTICLESEXPORT = "menuFiscalArticlesExport";
        public const string REP_CHANGE_CURRENCY = "rep.change_currency";
        /// <summary>
        /// The exportTxt values form separate numbered sets. exportTxtLine1 to exportTxtLine6 plus
        /// exportTxtLineReport are declared here. The package lines appear as
        /// exportTxtPackageLine1, 2, 3, 4 and 6, plus "exportTxtPackageLinereport", whose "report"
        /// is lower-case.
        /// </summary>
        public const string EXPORTTXTLINEREPORT = "exportTxtLineReport";
        public const string TEXTVIEWFORMMENUCOPYALL = "textViewFormMenuCopyAll";
        public const string CLEARFILTERBUTTON = "clearFilterButton";
        public const string CHARTFORMSAVEFILETITLE = "chartFormSaveFileTitle";
        public const string UNKNOWNERRORCODE = "unknownErrorCode";
        public const string FILTEROPTIONSFILTERMODE = "filterOptionsFilterMode";
        public const string REP_COPY = "rep.copy";
        public const string TOOLBUTTONEXPORTTOPDFTIP = "toolButtonExportToPdfTip";
        public const string CARDREADINGDIALOGALLFILESSIZE = "cardReadingDialogAllFilesSize";
        public const string EXPORTFORMDAYBYDAY = "exportFormDayByDay";
        public const string DATAPRINTFORMCARDDUMPREPORTTEXT = "dataPrintFormCardDumpReportText";
        public const string PRINTINGPRINTERRORS = "printingPrintErrors";
        public const string FILTEROPTIONSHOURFILTERFROM = "filterOptionsHourFilterFrom";
        public const string DIRECTORYNOTEXISTSERROR = "directoryNotExistsError";
        public const string CARDREADINGDIALOGFILESDUMPEDNUMBER = "cardReadingDialogFilesDumpedNumber";
        public const string DATAPRINTFORMTITLE = "dataPrintFormTitle";
        public const string DIRCONTENTSCHANGEDQUESTION = "dirContentsChangedQuestion";
        public const string PERIODGROUPTO = "periodGroupTo";
        public const string CARDREADINGDIALOGFROM = "cardReadingDialogFrom";
        public const string PROGRAMINVALIDLINKCLICKEDACTION = "programInvalidLinkClickedAction";
        public const string CHARTMENUHOURSALETEXT = "chartMenuHourSaleText";
        public const string RCPT_OF_PAYMENT = "rcpt_of_payment";
        public const string PACKAGESINFOFORMCOLUMNSOLDVALUE = "packagesInfoFormColumnSoldValue";
        public const string PROGRAMINVALIDDOWNLOADNEWVERSIONBUTTON = "programInvalidDownloadNewVersionButton";
        public const string FILEACCESSERROR = "fileAccessError";
        public const string PRINTINGPRINTEDPDFINFO = "printingPrintedPdfInfo";
        public const string CARDREADINGDIALOGWHOLEDUMPTIME = "cardReadingDialogWholeDumpTime";
        public const string TOOLTIPTITLE = "toolTipTitle";
        public const string OPTIONSFORMPATHGROUPLEAVEEMPTY = "optionsFormPathGroupLeaveEmpty";
        public const string EXPORTFILEPDF = "exportFilePDF";
        public const string HISTORYSALEFORMCOLUMNDATE = "historySaleFormColumnDate";
        public const string DAYSLISTCOLUMNSDATE = "daysListColumnsDate";
        public const string EXPORTTXTLINE1 = "exportTxtLine1";
        public const string CONNECTDIALOGLANPASSWORDLABEL = "connectDialogLANPasswordLabel";
        public const string CONNECTDIALOGCANCELBUTTON = "connectDialogCancelButton";
        public const string HELPFILEMISSING = "helpFileMissing";
        /// <summary>
        /// The packages-tab values all begin with "articlesSaleTabPackagesTab" and end in Name,
        /// SaleQuantity, SaleValue, Returned or ReturnedQuantity. Because "…TabReturned" is a
        /// prefix of "…TabReturnedQuantity", the two can only be told apart by the whole value.
        /// </summary>
        public const string ARTICLESSALETABPACKAGESTABRETURNED = "articlesSaleTabPackagesTabReturned";
        public const string FILTEROPTIONSTAXFILTER = "filterOptionsTaxFilter";
        public const string REP_DAY_WARNING = "rep.day_warning";
        public const string DAYMENUDELETEFILE = "dayMenuDeleteFile";
        public const string ABOUTFORMPICTURECLICKLINK = "aboutFormPictureClickLink";
        public const string PATHNOTEXISTSERROR = "pathNotExistsError";
        public const string FILECHOOSERFORMCANCELDOWNLOAD = "fileChooserFormCancelDownload";
        public const string CARDCHECKDATAOK = "cardCheckDataOK";
        public const string FILTEROPTIONSSHOWCANCELEDITEMS = "filterOptionsShowCanceledItems";
        public const string PAY_IN = "pay.in";
        public const string STATUSPACKAGESRETURNEDVALUE = "statusPackagesReturnedValue";
        public const string HELPFILE = "helpFile";
        public const string FIRSTRECEIPTSINFO = "firstReceiptsInfo";
        public const string CARDREADINGDIALOGNODATA = "cardReadingDialogNoData";
        public const string EXPORTTXTLINE5 = "exportTxtLine5";
        public const string CHOOSEFILTERINCORRECTQUANTITYVALUES = "chooseFilterIncorrectQuantityValues";
        public const string DAYSLISTCOLUMNSDAYNUMBER = "daysListColumnsDayNumber";
        public const string ABOUTFORMLINKCLICK = "aboutFormLinkClick";
        public const string DOC_TURNON = "doc_turnon";
        public const string CABLE_DISCONNECT = "cable_disconnect";
        public const string DAYMENUSHOWDAILYREPORT = "dayMenuShowDailyReport";
        public const string DATAPRINTFORMHEADERINPUTTEXT = "dataPrintFormHeaderInputText";
        public const string TOOLBUTTONCHARTSTIP = "toolButtonChartsTip";
        public const string DATAPRINTFORMFISCALMEMORYSTATETEXT = "dataPrintFormFiscalMemoryStateText";
        public const string CARDREADINGDIALOGWRONGUNIQUENUMBER = "cardReadingDialogWrongUniqueNumber";
        public const string CARDREADINGDIALOGDATESFILTER = "cardReadingDialogDatesFilter";
        public const string DAYVIEWERSHOWLABEL = "dayViewerShowLabel";
        public const string EXPORTTOTALREPORTTITLE = "exportTotalReportTitle";
        public const string MENUFISCALCARDVERIFY = "menuFiscalCardVerify";
        /// <summary>
        /// The rep.init_* values keep the underscore after "init", for example
        /// "rep.init_euro_mode". Only the dot after "rep" separates segments, so there are two dot
        /// segments, not four.
        /// </summary>
        public const string REP_INIT_EURO_MODE = "rep.init_euro_mode";
        public const string VERIFYERRORUNIQUENUMBER = "verifyErrorUniqueNumber";
        public const string DATAPRINTFORMHOURREPORTTEXT = "dataPrintFormHourReportText";
        public const string DAYVIEWERSHOWONLYRECEIPTSWITHCANCELEDPOS = "dayViewerShowOnlyReceiptsWithCanceledPos";
        public const string CHARTMENUPAYMENTSTEXT = "chartMenuPaymentsText";
        public const string UPDATECANCELED = "updateCanceled";
        public const string CARDREADINGDIALOGALLFILESNUMBER = "cardReadingDialogAllFilesNumber";
        public const string TOTALQUANTITYEXPORTNAME = "totalQuantityExportName";
        public const string ARTICLENAMEEXPORTNAME = "articleNameExportName";
        public const string CARDREADINGDIALOGTIMETOENDLABEL = "cardReadingDialogTimeToEndLabel";
        public const string CARDREADINGDIALOGFILE = "cardReadingDialogFile";
        public const string REP_TEST_FISCAL_MEMORY = "rep.test_fiscal_memory";
        public const string SALEINFOFORMCOLUMNVALUE = "saleInfoFormColumnValue";
        public const string TEXTVIEWFORMLABELTITLEFORTOTALSALE = "textViewFormLabelTitleForTotalSale";
        /// <summary>
        /// The second "filter" in the value starts with a lower-case f, "filterOptionsfilterName".
        /// Compare it with FILTEROPTIONSTEXTNAMEFILTER earlier, whose value is
        /// "filterOptionsTextNameFilter": the two differ in more than word order.
        /// </summary>
        public const string FILTEROPTIONSFILTERNAME = "filterOptionsfilterName";
        public const string DATABACKUPFORMLABELTO = "dataBackupFormLabelTo";
        public const string TEXTVIEWFORMLABELTITLE = "textViewFormLabelTitle";
        public const string DATAPRINTFORMPACKAGESTEXT = "dataPrintFormPackagesText";
        public const string CALLSERVICE = "callservice";
        public const string UPDATEVERSIONOK = "updateVersionOK";
        public const string TOTALVALUEPACKAGEEXPORTNAME = "totalValuePackageExportName";
        /// <summary>
        /// Despite the word "charset" in both name and value, this constant holds only the fixed
        /// string "exportHtmlCharset" and not any encoding name. Whatever encoding text is used has
        /// to come from elsewhere.
        /// </summary>
        public const string EXPORTHTMLCHARSET = "exportHtmlCharset";
        public const string DATAPRINTFORMPACKAGESREPORTTEXT = "dataPrintFormPackagesReportText";
        public const string PAIDTEXTS = "paidTexts";
        public const string RECEIPTPACKAGESLINES = "receiptPackagesLines";
        public const string MENUPROGRAMCHECKUPDATE = "menuProgramCheckUpdate";
        public const string REP_PERIOD = "rep.period";
        public const string CHARTFORMPOINTTYPE = "chartFormPointType";
        public const string VERIFYFORMCOLUMNSTATE = "verifyFormColumnState";
        public const string EXPORTPRICEFORMTITLE = "exportPriceFormTitle";
        public const string CARD_CHARGE = "card_charge";
        public const string PACKAGESINFOFORMCOLUMNRETURNEDQTY = "packagesInfoFormColumnReturnedQty";
        public const string ARTICLETAXEXPORTNAME = "articleTaxExportName";
        public const string CARDCHECKDELETEDFOLDERSTEXT = "cardCheckDeletedFoldersText";
        public const string CARDCHECKDELETEFOLDERERROR = "cardCheckDeleteFolderError";
        public const string LASTRECEIPTSINFO = "lastReceiptsInfo";
        public const string DOC_OVERDUE_DAY = "doc_overdue_day";
        public const string DATABACKUPFORMDOWNLOADFILTER = "dataBackupFormDownloadFilter";
        public const string CANNOTREADDESCRIPTION = "cannotReadDescription";
        public const string REP_DEALER_SALES_Z = "rep.dealer_sales.z";
        public const string MENUFISCALCONNECT = "menuFiscalConnect";
        public const string CARDCHECKMORETHAN1INDEX = "cardCheckMoreThan1Index";
        public const string CARDREADINGDIALOGWAIT = "cardReadingDialogWait";
        public const string HISTORYSALEFORMPRICEHISTORYCHARTTITLE = "historySaleFormPriceHistoryChartTitle";
        public const string CANCELBUTTON = "cancelButton";
        /// <summary>
        /// The trailing 0 is part of the value, "exportPriceFormPrice0". No other
        /// exportPriceFormPrice value is declared in this class, so the digit is not one step of a
        /// numbered sequence here.
        /// </summary>
        public const string EXPORTPRICEFORMPRICE0 = "exportPriceFormPrice0";
        public const string FILECHOOSERFORMCHECKALLBUTTON = "fileChooserFormCheckAllButton";
        public const string PERIODGROUP = "periodGroup";
        public const string FILTERTABFILTEREDTEXTNOTCONTAINS = "filterTabFilteredTextNotContains";
        /// <summary>
        /// The df5e_ values keep the lower-case "df5e_er" prefix and append the rest of the name
        /// unchanged. So DF5E_ER1004 gives "df5e_er1004", DF5E_ERRAM gives "df5e_erRAM" with
        /// upper-case RAM, and DF5E_ERCOMMANDIMPOSSIBLE gives "df5e_erCommandImpossible".
        /// </summary>
        public const string DF5E_ER1004 = "df5e_er1004";
        public const string QUESTIONTITLE = "questionTitle";
        public const string DATAPRINTFORMCANCELBUTTON = "dataPrintFormCancelButton";
        public const string FILTEROPTIONSHOURFILTERWHOLEDAY = "filterOptionsHourFilterWholeDay";
        public const string SALEHISTORYERROR = "saleHistoryError";
        public const string DATAPRINTFORMSHIFTCLOSETEXT = "dataPrintFormShiftCloseText";
        public const string CHARTFORMNOSTYLETEXT = "chartFormNoStyleText";
        public const string NODATAERROR = "noDataError";
        public const string SPLASHWAIT = "splashWait";
        public const string FILTEROPTIONSNO = "filterOptionsNo";
        /// <summary>
        /// The PDF title constants appear here in the order 6, 4, 5, 2, with 1 and 3 elsewhere.
        /// Their order of declaration has no effect, because a const field is resolved by name and
        /// not by position.
        /// </summary>
        public const string EXPORTPDFTITLE6 = "exportPdfTitle6";
        public const string EXPORTPDFTITLE4 = "exportPdfTitle4";
        public const string EXPORTPDFTITLE5 = "exportPdfTitle5";
        public const string EXPORTPDFTITLE2 = "exportPdfTitle2";
        public const string HISTORYSALEFORMCOLUMNQUANTITY = "historySaleFormColumnQuantity";
        public const string CHARTMENUHISTORYITEMTEXT = "chartMenuHistoryItemText";
        public const string EXPORTPDFTITLE1 = "exportPdfTitle1";
        public const string FILTEROPTIONSTO = "filterOptionsTo";
        public const string ERRORINFILE = "errorInFile";
        /// <summary>
        /// This value has two dots, "rep.sales_item.x", like the dealer_sales pair. Its z partner,
        /// REP_SALES_ITEM_Z, is declared further down with "rep.sales_item.z".
        /// </summary>
        public const string REP_SALES_ITEM_X = "rep.sales_item.x";
        public const string FILEEXISTOVERWRITEQUESTION = "fileExistOverwriteQuestion";
        public const string MENUFILEEXPORTTOXLSX = "menuFileExportToXlsx";
        public const string ARTICLESSALETABPACKAGESTABSALEQUANTITY = "articlesSaleTabPackagesTabSaleQuantity";
        public const string ERRORONDATADUMP = "errorOnDataDump";
        public const string UNKNOWNRESPONSE = "unknownResponse";
        public const string PACKAGESINFOFORMCOLUMNDATE = "packagesInfoFormColumnDate";
        public const string PRINTINGINFOVERSIONDATE = "printingInfoVersionDate";
        public const string OPTIONSFORMSELECTGROUPSELECTREPEATED = "optionsFormSelectGroupSelectRepeated";
        /// <summary>
        /// In the value, "pos" is lower-case inside "CanceledposTitleText", although the words
        /// around it are capitalised. Keep that exact casing when matching it.
        /// </summary>
        public const string TEXTVIEWFORMCANCELEDPOSTITLETEXT = "textViewFormCanceledposTitleText";
        public const string REP_EJ_ACK = "rep.ej_ack";
        public const string RCPT_CANCEL = "rcpt.cancel";
        public const string CONNECTDIALOGTITLE = "connectDialogTitle";
        public const string REP_ITEM = "rep.item";
        public const string PAY_INOUT = "pay.inout";
        public const string PACKAGESSALETEXTSTATUS = "packagesSaleTextStatus";
        public const string CHOOSEFILTERINCORRECTVALUEVALUES = "chooseFilterIncorrectValueValues";
        public const string UPDATEDECOMPRESSERROR = "updateDecompressError";
        public const string TOOLBUTTONPRINTCOPYTIP = "toolButtonPrintCopyTip";
        public const string LOGGINGISON = "loggingIsOn";
        public const string TOOLBUTTONPLUSTIP = "toolButtonPlusTip";
        public const string OPTIONSFORMCHECKNEWVERSION = "optionsFormCheckNewVersion";
        public const string CONNECTDIALOGLANIPLABEL = "connectDialogLANIPLabel";
        public const string REP_SET_HEADER = "rep.set_header";
        public const string DATAPRINTFORMSHIFTOPENTEXT = "dataPrintFormShiftOpenText";
        public const string FILTEROPTIONSCANCELEDRECEIPTS = "filterOptionsCanceledReceipts";
        /// <summary>
        /// The value has a lower-case "status" after "connectDialog", giving
        /// "connectDialogstatusSearchingPorts", unlike most connectDialog values, which continue
        /// with a capital letter.
        /// </summary>
        public const string CONNECTDIALOGSTATUSSEARCHINGPORTS = "connectDialogstatusSearchingPorts";
        public const string CANNOTPRINTERROR = "cannotPrintError";
        public const string AFTERBACKUPREADQUESTION = "afterBackupReadQuestion";
        public const string PACKAGENAMEEXPORTNAME = "packageNameExportName";
        public const string CONNECTDIALOGRAMCLEAREDERRORINIT = "connectDialogRamClearedErrorInit";
        public const string TEXTVIEWFORMTOOLTIP1BUTTON = "textViewFormToolTip1Button";
        public const string SPLASHWAITREADING = "splashWaitReading";
        public const string CHARTFORMSAVETOFILEBUTTONTEXT = "chartFormSaveToFileButtonText";
        public const string DOC_SET_PARAMS = "doc_set_params";
        public const string TOOLBUTTONEXPORTTOTXTTIP = "toolButtonExportToTxtTip";
        public const string PRINTINGVERIFIEDINFO = "printingVerifiedInfo";
        public const string DAYVIEWERCOLUMNPRINTTYPE = "dayViewerColumnPrintType";
        public const string TOOLBUTTONEXPORTTOHTMLTIP = "toolButtonExportToHtmlTip";
        public const string CHARTFORMLABELSTYLETEXT = "chartFormLabelStyleText";
        public const string TOTALVALUEEXPORTNAME = "totalValueExportName";
        /// <summary>
        /// NO and YES are the plain words "no" and "yes". Being compile-time strings, they compare
        /// equal to any other "no" or "yes" literal, because string equality in C# compares
        /// characters, not references.
        /// </summary>
        public const string NO = "no";
        public const string FILENOTEXISTSERROR = "fileNotExistsError";
        /// <summary>
        /// "parking.entry" is the only parking.* value in this class. Its dot form matches the rep.
        /// and pay. values rather than the underscore style of the doc_ values.
        /// </summary>
        public const string PARKING_ENTRY = "parking.entry";
        public const string TEXTVIEWFORMPDFEXPORTINFO = "textViewFormPdfExportInfo";
        public const string COMMENTFORMTITLE = "commentFormTitle";
        public const string EXPORTTXTLINE3 = "exportTxtLine3";
        public const string STATUSVIEWFILTERACTIVE = "statusViewFilterActive";
        public const string SERV_LONG = "serv.long";
        public const string CARDREADINGDIALOGFILESNAMESLISTFINISHED = "cardReadingDialogFilesNamesListFinished";
        public const string PRINTINGPDFNUMBER = "printingPdfNumber";
        public const string REP_POWER_ON = "rep.power_on";
        public const string MENUPROGRAMHELP = "menuProgramHelp";
        public const string HISTORYSALEFORMCOLUMNTAX = "historySaleFormColumnTax";
        public const string PACKAGESSALETOTALSUM = "packagesSaleTotalSum";
        public const string EXPORTTXTPACKAGELINE4 = "exportTxtPackageLine4";
        public const string LANNOSENDTIMEOUTERROR = "lanNoSendTimeoutError";
        public const string CARDCHECKCHOOSEFOLDERTITLE = "cardCheckChooseFolderTitle";
        public const string TOTALINFO = "totalInfo";
        public const string MENUPROGRAMABOUT = "menuProgramAbout";
        public const string INFOTITLE = "infoTitle";
        public const string TEXTVIEWFORMTOOLTIP3BUTTON = "textViewFormToolTip3Button";
        public const string INFODAYEND = "infoDayEnd";
        public const string ABOUTFORMVERSIONTEXTDAY = "aboutFormVersionTextDay";
        public const string FILTERTABSHOWONLYCANCELEDCHECKBOX = "filterTabShowOnlyCanceledCheckbox";
        public const string HISTORYSALEFORMQUANTITYHISTORYBUTTON = "historySaleFormQuantityHistoryButton";
        public const string SALEHISTORYNOSALEINDAY = "saleHistoryNoSaleInDay";
        public const string CONNECTDIALOGPORTLABEL = "connectDialogPortLabel";
        public const string TEXTVIEWFORMLABELTITLEFORDAILYREPORT = "textViewFormLabelTitleForDailyReport";
        public const string CHARTFORMSPLINEAREATYPE = "chartFormSplineAreaType";
        /// <summary>
        /// STXMISSING ("stxMissing") further down pairs with this "etxMissing". Both keep the
        /// control-character abbreviation in lower case at the start of the value.
        /// </summary>
        public const string ETXMISSING = "etxMissing";
        public const string EXPORTFORMTITLE = "exportFormTitle";
        public const string SALEHISTORYBESTSELLERSINDAY = "saleHistoryBestsellersInDay";
        public const string ERRORCODE = "errorCode";
        public const string CHARTFORMSTACKEDAREATYPE = "chartFormStackedAreaType";
        public const string MENUFISCAL = "menuFiscal";
        public const string DOC_POSTS = "doc_posts";
        public const string RECEIPTPAIDLINETEXTS = "receiptPaidLineTexts";
        public const string TOTALTOTALSUMEXPORTNAME = "totalTotalSumExportName";
        public const string EXPORTFILECSV = "exportFileCSV";
        public const string CARDREADINGDIALOGCREATINGFOLDER = "cardReadingDialogCreatingFolder";
        public const string VERIFIEDOK = "verifiedOK";
        public const string DAILYREPORTERROR = "dailyReportError";
        public const string CONNECTDIALOGDIRECTTEXT = "connectDialogDirectText";
        public const string EXPORTHTMLTITLE1B = "exportHtmlTitle1b";
        /// <summary>
        /// Here "all" is lower-case inside the value, "printingallPrintouts", while
        /// DAYVIEWERMENUALLPRINTOUTS uses "dayViewerMenuAllPrintouts". Matching one casing does not
        /// match the other.
        /// </summary>
        public const string PRINTINGALLPRINTOUTS = "printingallPrintouts";
        public const string EXPORTHTMLSALETITLE = "exportHtmlSaleTitle";
        public const string ARTICLESSALETABSALECOLUMNQUANTITY = "articlesSaleTabSaleColumnQuantity";
        public const string NOTVERIFIED = "notVerified";
        public const string OPTIONSFORMSELECTGROUPSELECTEDREPEATEDACTIVECOLOR = "optionsFormSelectGroupSelectedRepeatedActiveColor";
        public const string PACKAGESEXPORTNAME = "packagesExportName";
        public const string WHOLESALEEXPORTNAME = "wholeSaleExportName";
        public const string CHARTMENUDAYHOURARTICLEHISTORY = "chartMenuDayHourArticleHistory";
        public const string PROGRAMINVALIDTIMEPASSEDLABEL = "programInvalidTimePassedLabel";
        public const string DAYMENUFILEDELETEDREREADQUESTION = "dayMenuFileDeletedRereadQuestion";
        public const string CARD_NOT_CHARGE = "card_not_charge";
        public const string DATABACKUPFORMDATAFULL = "dataBackupFormDataFull";
        public const string SPLASHWAITANALYZING = "splashWaitAnalyzing";
        public const string NORECEIPTSLABELINFO = "noReceiptsLabelInfo";
        public const string TOTALEXPORTNAME = "totalExportName";
        /// <summary>
        /// The value "lanStatus10" ends in two digits, while the other lanStatus values end in one.
        /// Code that cuts off a single trailing digit would read this one as "lanStatus1" plus "0".
        /// </summary>
        public const string LANSTATUS10 = "lanStatus10";
        public const string ARTICLEVALUEEXPORTNAME = "articleValueExportName";
        public const string UPDATERESETNEEDED = "updateResetNeeded";
        /// <summary>
        /// The value is spelled "verifyFormVeryfying", as in the name. Later values such as
        /// "verifyFormVeryfiedOK" and "verifyFormNotVeryfiedOK" use the same letters, so any match
        /// must follow that exact spelling.
        /// </summary>
        public const string VERIFYFORMVERYFYING = "verifyFormVeryfying";
        public const string AFTERBACKUPREADQUESTION2 = "afterBackupReadQuestion2";
        public const string REP_ITEM_USED = "rep.item_used";
        public const string ARTICLESSALETABPACKAGESTABRETURNEDQUANTITY = "articlesSaleTabPackagesTabReturnedQuantity";
        public const string PACKAGE = "package";
        public const string NOPACKAGEDATA = "noPackageData";
        public const string REP_APP = "rep.app";
        public const string CARDREADINGDIALOGLISTFILTER = "cardReadingDialogListFilter";
        /// <summary>
        /// The value begins with a lower-case "salehistory", unlike the "saleHistory…" values
        /// nearby such as SALEHISTORYBESTSELLERS. Since comparison is case-sensitive, the two
        /// prefixes are not interchangeable.
        /// </summary>
        public const string SALEHISTORYMENUTEXT = "salehistoryMenuText";
        /// <summary>
        /// Name and value both read "Langauage". Only the value is used at run time, and it must be
        /// matched as written.
        /// </summary>
        public const string ERRORLANGAUAGEFILENOTFOUND = "errorLangauageFileNotFound";
        public const string DATABACKUPFORMDOWNLOADFILTERDATES = "dataBackupFormDownloadFilterDates";
        public const string PACKAGESINFOFORMCOLUMNSOLDQTY = "packagesInfoFormColumnSoldQty";
        public const string MENUPROGRAMLANGUAGE = "menuProgramLanguage";
        public const string FILTEROPTIONSDATESNUMBERS = "filterOptionsDatesNumbers";
        public const string UNKNOWNERROR = "unknownError";
        public const string DATABACKUPFORMCHANGEPARAMETERSBUTTON = "dataBackupFormChangeParametersButton";
        /// <summary>
        /// REP_GROUP_X and REP_GROUP_Z sit two lines apart and differ only in the last character of
        /// their values, "rep.group.x" and "rep.group.z".
        /// </summary>
        public const string REP_GROUP_X = "rep.group.x";
        public const string MENUFILEEXPORTTOHTML = "menuFileExportToHtml";
        public const string REP_GROUP_Z = "rep.group.z";
        public const string STATUSDAILYREPORTVALUE = "statusDailyReportValue";
        public const string DAYMENUFILEALREADYDELETED = "dayMenuFileAlreadyDeleted";
        public const string OPTIONSFORMASSOCIATEGROUPTIP = "optionsFormAssociateGroupTip";
        public const string HISTORYSALEFORMCOLUMNPRICE = "historySaleFormColumnPrice";
        public const string EXTENDEDERROR = "extendedError";
        public const string EXPORTTXTLINE2 = "exportTxtLine2";
        public const string PRINTINGNONEMPTYPRINTQUESTION = "printingNonEmptyPrintQuestion";
        public const string EXPORTPDFCARDSINFO = "exportPdfCardsInfo";
        public const string EJ_ACK_NAK = "ej_ack_nak";
        /// <summary>
        /// The word "report" is lower-case at the end of this value, "exportTxtPackageLinereport",
        /// while the non-package version EXPORTTXTLINEREPORT has "exportTxtLineReport" with a
        /// capital R.
        /// </summary>
        public const string EXPORTTXTPACKAGELINEREPORT = "exportTxtPackageLinereport";
        public const string INFOCHOSENLANGUAGEALREADYACTIVE = "infoChosenLanguageAlreadyActive";
        public const string CANNOTINITDEVICEERROR = "cannotInitDeviceError";
        public const string RAMCLEAREDERROR = "ramClearedError";
        public const string NODATA = "noData";
        public const string CHARTMENUHISTORYPERIODTEXT = "chartMenuHistoryPeriodText";
        public const string FILTERTABFROMLABEL = "filterTabFromLabel";
        public const string REP_SALES_ITEM_Z = "rep.sales_item.z";
        public const string DF5E_ER905 = "df5e_er905";
        public const string COPYPRINTERROR = "copyPrintError";
        public const string PACKAGESRETURNEDQUANTITYEXPORTNAME = "packagesReturnedQuantityExportName";
        public const string EXPORTTXTLINE6 = "exportTxtLine6";
        public const string PACKAGESRETURNEDVALUEEXPORTNAME = "packagesReturnedValueExportName";
        public const string PRINTINGPDFDATE = "printingPdfDate";
        public const string CARDREADINGDIALOGNOFILESTOSHOW = "cardReadingDialogNoFilesToShow";
        public const string TOTALTOTALEXPORTNAME = "totalTotalExportName";
        public const string FILTEROPTIONSFROMDATE = "filterOptionsFromDate";
        public const string UNKNOWNDEVICEERROR = "unknownDeviceError";
        public const string FILTERTABQUANTITYLABEL = "filterTabQuantityLabel";
        public const string EXPORTFORMPACKAGESDAYBYDAY = "exportFormPackagesDayByDay";
        public const string DF5E_ER900 = "df5e_er900";
        public const string CARDREADINGDIALOGCARDLABEL = "cardReadingDialogCardLabel";
        public const string DF5E_ER921 = "df5e_er921";
        public const string ERRORTEXT = "errorText";
        public const string DF5E_ER911 = "df5e_er911";
        public const string PRINTINGFILTER = "printingFilter";
        public const string STATUSTOTALVALUENODS = "statusTotalValueNoDS";
        public const string DAYSTATISTICS = "dayStatistics";
        /// <summary>
        /// DAILYREPORTEXPORTNAME ("dailyReportExportName") is declared further down. This value
        /// only adds "Number" to it, so one is a prefix of the other.
        /// </summary>
        public const string DAILYREPORTEXPORTNAMENUMBER = "dailyReportExportNameNumber";
        public const string PACKAGEVALUEEXPORTNAME = "packageValueExportName";
        public const string FILTERITEMINVISIBLEQUESTION = "filterItemInvisibleQuestion";
        public const string ABOUTFORMINFOLABEL = "aboutFormInfoLabel";
        public const string PERIODSALETITLE = "periodSaleTitle";
        public const string DATAPRINTFORMTIMESETTEXT = "dataPrintFormTimeSetText";
        public const string PRINTTOPDF = "printToPDF";
        public const string ERRORSONWRITEERROR = "errorsOnWriteError";
        /// <summary>
        /// The value "rep.set_datetime" keeps "set_datetime" as one segment, with the underscore
        /// inside it and only the dot after "rep".
        /// </summary>
        public const string REP_SET_DATETIME = "rep.set_datetime";
        public const string FILEMISSINGERROR = "fileMissingError";
        public const string MENUFILEEXIT = "menuFileExit";
        public const string CARDREADINGDIALOGDUMPOK = "cardReadingDialogDumpOK";
        public const string FINISHEDRECEIPTSINFO = "finishedReceiptsInfo";
        public const string INFOMODEL = "infoModel";
        public const string REP_SET_RAM = "rep.set_ram";
        public const string SPLASHWAITCANCELLING = "splashWaitCancelling";
        public const string CARDREADINGDIALOGMANYBYTESTEXT = "cardReadingDialogManyBytesText";
        public const string EXPORTHTMLTITLE5 = "exportHtmlTitle5";
        public const string PLUSBUTTONINFO = "plusButtonInfo";
        public const string PRINTINGNOPACKAGEINFO = "printingNoPackageInfo";
        public const string LANNORECTIMEOUTERROR = "lanNoRecTimeoutError";
        public const string EXPORTTOTALREPORTFIRSTRECEIPT = "exportTotalReportFirstReceipt";
        public const string PACKAGESINFOFORMCOLUMNRETURNEDVALUE = "packagesInfoFormColumnReturnedValue";
        public const string RECEIPTDISCOUNTSURCHARGELINES = "receiptDiscountSurchargeLines";
        public const string PRINTINGINFOPAGE = "printingInfoPage";
        public const string PRINTINGVERIFYERRORINFO = "printingVerifyErrorInfo";
        public const string FILTERTABFILTEREDTEXTSTARTSWITH = "filterTabFilteredTextStartsWith";
        public const string OPTIONSFORMNODEFAULTPATH = "optionsFormNoDefaultPath";
        public const string NOFILESFOUNDERROR = "noFilesFoundError";
        public const string FILTEROPTIONSHOURFILTERERROR = "filterOptionsHourFilterError";
        public const string REP_MNT = "rep.mnt";
        public const string CARDREADINGDIALOGNOFOLDERCREATEERROR = "cardReadingDialogNoFolderCreateError";
        public const string DAYVIEWERMENUCHECKEDPRINTOUT = "dayViewerMenuCheckedPrintout";
        /// <summary>
        /// The value keeps the upper-case "SUM" inside it, "printingSUMSpecialWord". Lower-case
        /// "printingSumSpecialWord" would be a different string in a case-sensitive comparison.
        /// </summary>
        public const string PRINTINGSUMSPECIALWORD = "printingSUMSpecialWord";
        public const string FORM = "form";
        public const string DAYVIEWERSHOWONLYCANCELEDRECEIPTS = "dayViewerShowOnlyCanceledReceipts";
        public const string ARTICLESSALETABPACKAGESTABNAME = "articlesSaleTabPackagesTabName";
        public const string REP_CHANGE_ITEM = "rep.change_item";
        public const string CARDREADINGDIALOGFROM2 = "cardReadingDialogFrom2";
        public const string DOC_TRANSTART = "doc_transtart";
        public const string EJ_FILL = "ej_fill";
        public const string NODATALABELINFO = "noDataLabelInfo";
        public const string SALEEXPORTNAME = "saleExportName";
        public const string REP_SET_VAT = "rep.set_vat";
        public const string RECEIPTSTEXTSTATUS = "receiptsTextStatus";
        public const string CARDREADINGDIALOGDUMPTIME = "cardReadingDialogDumpTime";
        public const string REP_CHANGE_CURRENCY_WARNING = "rep.change_currency_warning";
        public const string CARDREADINGDIALOGFILELISTDUMPSTARTED = "cardReadingDialogFileListDumpStarted";
        public const string FILTEROPTIONSNOLIMITS = "filterOptionsNoLimits";
        public const string UPDATENEWVERSIONEXISTSQUESTION = "updateNewVersionExistsQuestion";
        public const string QUESTIONSURETOCHANGELANGUAGEOLDVERSION = "questionSureToChangeLanguageOldVersion";
        public const string CARDREADINGDIALOG1BYTETEXT = "cardReadingDialog1ByteText";
        public const string CHARTFORMCLOSEBUTTONTEXT = "chartFormCloseButtonText";
        public const string OPTIONSFORMSELECTGROUPSELECTCANCELED = "optionsFormSelectGroupSelectCanceled";
        /// <summary>
        /// The "in" in this value is lower-case, "historySaleFormTitleinDay", whereas
        /// SALEHISTORYBESTSELLERSINDAY carries "saleHistoryBestsellersInDay" with a capital I.
        /// </summary>
        public const string HISTORYSALEFORMTITLEINDAY = "historySaleFormTitleinDay";
        public const string REP_SALES_HOUR = "rep.sales_hour";
        public const string PACKAGESRETURNEDTEXTSTATUS = "packagesReturnedTextStatus";
        public const string OPTIONSFORMWINDOWOPTIONSGROUP = "optionsFormWindowOptionsGroup";
        public const string UPDATENEWVERSIONEXISTS = "updateNewVersionExists";
        public const string DATABACKUPFORMDOWNLOADFILTERLIST = "dataBackupFormDownloadFilterList";
        public const string ALLDOCUMENTSPRINTED = "allDocumentsPrinted";
        public const string OPTIONSFORMPATHGROUPUSEDEFAULT = "optionsFormPathGroupUseDefault";
        public const string DATABACKUPFORMDOWNLOADFILTERNUMBERS = "dataBackupFormDownloadFilterNumbers";
        public const string REP_INIT_FISCAL = "rep.init_fiscal";
        public const string DF5E_ER108 = "df5e_er108";
        public const string DATAPRINTFORMCHECKDATAERROR = "dataPrintFormCheckDataError";
        public const string DAYVIEWERTITLE = "dayViewerTitle";
        public const string INFOFISCALMODE = "infoFiscalMode";
        public const string DF5E_ER924 = "df5e_er924";
        public const string DF5E_ER904 = "df5e_er904";
        public const string PACKAGESRETURNEDTOTALSUM = "packagesReturnedTotalSum";
        public const string CONNECTDIALOGLANMUXLABEL = "connectDialogLANMUXLabel";
        public const string CONNECTDIALOGLANMUX = "connectDialogLANMUX";
        public const string DATAPRINTFORMRECEIPTTEXT = "dataPrintFormReceiptText";
        public const string FILTEROPTIONSTEXT1 = "filterOptionsText1";
        public const string EXPORTFORMTOTALPACKAGESTIP = "exportFormTotalPackagesTip";
        public const string PERIODGROUPDATES = "periodGroupDates";
        public const string DAYVIEWEROTHERSCHECKBOX = "dayViewerOthersCheckbox";
        public const string CHARTFORMTITLE = "chartFormTitle";
        public const string OPTIONSFORMASSOCIATEGROUPASSOCIATE = "optionsFormAssociateGroupAssociate";
        public const string CARDREADINGDIALOGFILEDUMPSTARTED = "cardReadingDialogFileDumpStarted";
        public const string TOOLBUTTONPRINTINGTIP = "toolButtonPrintingTip";
        public const string FILTEROPTIONSQUANTITY = "filterOptionsQuantity";
        public const string RECEIPTSREADERROR = "receiptsReadError";
        public const string DF5E_ER910 = "df5e_er910";
        public const string ARTICLESSALETABSALECOLUMNNAME = "articlesSaleTabSaleColumnName";
        /// <summary>
        /// This df5e_ value ends in the upper-case letters "RAM" rather than digits, giving
        /// "df5e_erRAM", so its suffix after "er" is not always numeric.
        /// </summary>
        public const string DF5E_ERRAM = "df5e_erRAM";
        public const string EXPORTTOTALREPORTPERIODEND = "exportTotalReportPeriodEnd";
        public const string SPLASHWAITWRITING = "splashWaitWriting";
        public const string DATABACKUPFORMPERFORMBUTTON = "dataBackupFormPerformButton";
        public const string SET_HEADER = "set_header";
        public const string DATAPRINTFORMMEMORYTESTTEXT = "dataPrintFormMemoryTestText";
        public const string DAYMENUSALECHART = "dayMenuSaleChart";
        public const string PRINTTOPRINTER = "printToPrinter";
        public const string VERIFYERROR = "verifyError";
        public const string FILTERTABFILTEREDTEXTCONTAINS = "filterTabFilteredTextContains";
        public const string PRINTINGDATE = "printingDate";
        public const string PRINTINGFROMDAY = "printingFromDay";
        public const string READDATABUTTON = "readDataButton";
        public const string DATAPRINTFORMALLCHECKBOX = "dataPrintFormAllCheckbox";
        public const string EXPORTFORMPACKAGESDAYBYDAYTIP = "exportFormPackagesDayByDayTip";
        public const string EXPORTFORMTOTALSALETIP = "exportFormTotalSaleTip";
        public const string CHARTMENUWHOLEPERIODRECEIPTS = "chartMenuWholePeriodReceipts";
        public const string DATAPRINTFORMPARKINGTICKETTEXT = "dataPrintFormParkingTicketText";
        public const string SERV_CHANGE_DATETIME = "serv.change_datetime";
        public const string TEXTVIEWFORMTOOLTIP4BUTTON = "textViewFormToolTip4Button";
        public const string INCORRECTRESPONSEERROR = "incorrectResponseError";
        public const string DATABACKUPFORMCHOOSEDIRERROR = "dataBackupFormChooseDirError";
        public const string DAYVIEWERCOLUMNPRINTNUMBER = "dayViewerColumnPrintNumber";
        public const string EXPORTTOTALRECEIPTSSUM = "exportTotalReceiptsSum";
        /// <summary>
        /// The extError values declared in this file are extError0, extError2, extError3, extError4
        /// and extError5, plus EXTERRORUNKNOWN with "extErrorUnknown". The numbered ones appear
        /// here in the order 4, 5, 2, 3, 0.
        /// </summary>
        public const string EXTERROR4 = "extError4";
        public const string EXTERROR5 = "extError5";
        public const string EXTERROR2 = "extError2";
        public const string EXTERROR3 = "extError3";
        public const string EXTERROR0 = "extError0";
        public const string ALLRECEIPTSPRINTOK = "allReceiptsPrintOK";
        public const string ALLINVOICESPRINTOK = "allInvoicesPrintOK";
        public const string DF5E_ER908 = "df5e_er908";
        public const string EXPORTFORMTOTALPACKAGES = "exportFormTotalPackages";
        public const string FILEEXPORTFILENAME = "fileExportFilename";
        public const string DAILYREPORTPRINTOK = "dailyReportPrintOK";
        public const string REP_ALL_VAT = "rep.all_vat";
        public const string REP_TOT = "rep.tot";
        public const string CONNECTDIALOGUNIQUENUMBER = "connectDialogUniqueNumber";
        public const string FILTEROPTIONSTONUMBER = "filterOptionsToNumber";
        public const string CHARTFORMLABELSELECTTEXT = "chartFormLabelSelectText";
        public const string NOLABELDAY = "noLabelDay";
        public const string CHARTFORMBARTYPE = "chartFormBarType";
        public const string EXPORTTOTALPACKAGETITLE = "exportTotalPackageTitle";
        public const string SERV_END_LONG_TEST = "serv.end_long_test";
        public const string CHARTMENUDAYHOURPAYMENTS = "chartMenuDayHourPayments";
        public const string PACKAGESINFOFORMCLOSEBUTTON = "packagesInfoFormCloseButton";
        public const string DATAPRINTFORMHEADERPRINTOUTTEXT = "dataPrintFormHeaderPrintoutText";
        public const string REP_EJ_CARRIER = "rep.ej_carrier";
        public const string EXPORTPRICEFORMCANCELBUTTON = "exportPriceFormCancelButton";
        public const string OPTIONSFORMTITLE = "optionsFormTitle";
        public const string CARDREADINGDIALOGCANCELBUTTON = "cardReadingDialogCancelButton";
        public const string CARDCHECKERRORSINDATA = "cardCheckErrorsInData";
        public const string EXPORTFORMCHOSENDAYTIP = "exportFormChosenDayTip";
        public const string FILTERINCLUDECANCELED = "filterIncludeCanceled";
        public const string ERROR = "error";
        public const string DOC_RECEIVED = "doc_received";
        public const string DAYVIEWEROTHERDEVICE = "dayViewerOtherDevice";
        /// <summary>
        /// The digit 8 is part of the value, "connectDialogPasswordMustHave8Chars". The constant
        /// holds only this text, not any length rule.
        /// </summary>
        public const string CONNECTDIALOGPASSWORDMUSTHAVE8CHARS = "connectDialogPasswordMustHave8Chars";
        public const string NODATAORFILEERROR = "noDataOrFileError";
        public const string SERV_FMSTAT = "serv.fmstat";
        public const string FILTERPARAMETERSGROUP = "filterParametersGroup";
        public const string CASHTEXTFULL = "cashTextFull";
        public const string DATABACKUPFORMCLOSEBUTTON = "dataBackupFormCloseButton";
        public const string TOTALSUMEXPORTNAME = "totalSumExportName";
        public const string ANDOTHERSERROR = "andOthersError";
        public const string PRINTINGVERIFYQUESTION = "printingVerifyQuestion";
        public const string ALLDATAPRINTOK = "allDataPrintOK";
        public const string PERIODRECEIPTSALETITLE = "periodReceiptSaleTitle";
        public const string DATABACKUPFORMDATAINCREMENTAL = "dataBackupFormDataIncremental";
        public const string DATAPRINTFORMTAXESSETTEXT = "dataPrintFormTaxesSetText";
        public const string DAYVIEWERRECEIPTSCHECKBOX = "dayViewerReceiptsCheckbox";
        public const string HOURSALETITLE = "hourSaleTitle";
        public const string RECEIPTSUBTOTALLINE = "receiptSubtotalLine";
        public const string PRINTINGPDFINFO = "printingPdfInfo";
        public const string CANCELEDRECEIPTSINFO = "canceledReceiptsInfo";
        public const string DIRCONTENTSCHANGEDQUESTIONPERFORMREAD = "dirContentsChangedQuestionPerformRead";
        public const string PAYMENTSLABEL = "paymentsLabel";
        public const string FILTEROPTIONSFROM = "filterOptionsFrom";
        public const string CHARTMENUITEMTEXT = "chartMenuItemText";
        public const string DATASAVEDINFO = "dataSavedInfo";
        public const string EXPORTPRICEFORMLASTPRICE = "exportPriceFormLastPrice";
        /// <summary>
        /// This constant holds the fixed text "yearHourSeparator". It is not itself a separator
        /// character, so it cannot be used directly to split a date-time string.
        /// </summary>
        public const string YEARHOURSEPARATOR = "yearHourSeparator";
        public const string DF5E_ER923 = "df5e_er923";
        public const string INFODAYSTART = "infoDayStart";
        /// <summary>
        /// Name and value differ here: the constant is called MENUFILEHISTORY but holds
        /// "menuItemHistory", and the next line's MENUFILEHISTORYEMPTY holds
        /// "menuItemHistoryEmpty". A text search for "menuFileHistory" will not find these strings.
        /// </summary>
        public const string MENUFILEHISTORY = "menuItemHistory";
        public const string MENUFILEHISTORYEMPTY = "menuItemHistoryEmpty";
        /// <summary>
        /// The name says DAYS but the value says "Files", "repeatedFilesOccured". Go by the value
        /// when looking for where this string is matched.
        /// </summary>
        public const string REPEATEDDAYSOCCURED = "repeatedFilesOccured";
        /// <summary>
        /// The value stops at "timeServicesCancelled", without the "Items" in the name.
        /// TIMESERVICESNONCANCELLEDITEMS on the next line holds "timeServicesNonCancelled", so only
        /// "Non" separates the two.
        /// </summary>
        public const string TIMESERVICESCANCELLEDITEMS ="timeServicesCancelled";
        public const string TIMESERVICESNONCANCELLEDITEMS = "timeServicesNonCancelled";
        public const string FILECHOOSERFORMNOFILECHECKED = "fileChooserFormNoFileChecked";
        public const string TITLE = "title";
        public const string CHARTMENURECEIPTQUANTITYTEXT = "chartMenuReceiptQuantityText";
        public const string CARDCHECKDELETEDFILESTEXT = "cardCheckDeletedFilesText";
        public const string VERIFYFORMVERIFYBUTTON = "verifyFormVerifyButton";
        public const string DAYVIEWERPRINTCOPYBUTTONTOOLTIP = "dayViewerPrintCopyButtonTooltip";
        public const string CHARTFORMCOLUMNTYPE = "chartFormColumnType";
        public const string UPDATEDINFOTEXT = "updatedInfoText";
        public const string REP_INIT_SERIAL = "rep.init_serial";
        public const string EXPORTPACKAGETAB = "exportPackageTab";
        public const string SERV_INFO = "serv.info";
        public const string FILTEROPTIONSVALUE = "filterOptionsValue";
        public const string PRINTINGUNIQUENUMBER = "printingUniqueNumber";
        public const string CARDREADINGDIALOGFILEDUMPFINISHED = "cardReadingDialogFileDumpFinished";
        public const string SALEHISTORYNOSALE = "saleHistoryNoSale";
        public const string LANSTATUS8 = "lanStatus8";
        public const string EXPORTTOTALREPORTTOTALREPORTSSUM = "exportTotalReportTotalReportsSum";
        public const string DAYSLISTCOLUMNSUNIQUENUMBER = "daysListColumnsUniqueNumber";
        public const string DATAREADERROR = "dataReadError";
        public const string OPTIONSFORMSELECTGROUPSELECTEDREPEATEDCOLOR = "optionsFormSelectGroupSelectedRepeatedColor";
        public const string OKBUTTON = "okButton";
        public const string FILECHOOSERFORMTITLE = "fileChooserFormTitle";
        public const string DAYVIEWERNOTPRINTER = "dayViewerNotPrinter";
        /// <summary>
        /// The value starts with lower-case "metrykafile", in one run, followed by "LabelName".
        /// That exact casing is what any comparison must use.
        /// </summary>
        public const string METRYKAFILELABELNAME = "metrykafileLabelName";
        public const string CARDREADINGDIALOGFILESTODUMPNUMBER = "cardReadingDialogFilesToDumpNumber";
        public const string REP_SET_DATETIM = "rep.set_datetim";
        public const string VERIFYFORMCLOSEBUTTON = "verifyFormCloseButton";
        public const string DAYVIEWERPRINTBUTTONTOOLTIP = "dayViewerPrintButtonTooltip";
        public const string TOOLBUTTONEXPORTTOCSVTIP = "toolButtonExportToCsvTip";
        public const string CARDCHECKDELETINGERRORS = "cardCheckDeletingErrors";
        public const string MENUFILEEXPORTTOCSV = "menuFileExportToCsv";
        public const string FILTERTABNAMEFILTERLABEL = "filterTabNameFilterLabel";
        public const string TOOLBUTTONDELFILTERTIP = "toolButtonDelFilterTip";
        public const string ALLDAYPRINTOK = "allDayPrintOK";
        public const string NODATAREADERROR = "noDataReadError";
        public const string CANNOTEXPORTTOXLSXERROR = "cannotExportToXLSXError";
        public const string REP_INIT_UNBLOCK_FM = "rep.init_unblock_fm";
        /// <summary>
        /// The value starts with upper-case "ECR" and then lower-case "not", giving
        /// "ECRnotResponding". Capitalising the n would give a different string.
        /// </summary>
        public const string ECRNOTRESPONDING = "ECRnotResponding";
        public const string FILTERARTICLENAME = "filterArticleName";
        public const string DF5E_ERCOMMANDIMPOSSIBLE = "df5e_erCommandImpossible";
        public const string RCPT = "rcpt";
        /// <summary>
        /// The exportTotalReport… values share one prefix and end in Currency, PeriodStart,
        /// PeriodEnd, FirstReceipt, LastReceipt, FinishedReceipts and TotalReportsSum.
        /// EXPORTTOTALREPORTTITLE ("exportTotalReportTitle") shares the prefix as well.
        /// </summary>
        public const string EXPORTTOTALREPORTCURRENCY = "exportTotalReportCurrency";
        public const string EXPORTFORMADDCOMMENT = "exportFormAddComment";
        public const string EXPORTHTMLTITLE3 = "exportHtmlTitle3";
        public const string PRINTINGPACKAGESTITLE = "printingPackagesTitle";
        public const string FILECHOOSERFORMCOLUMNFILENAME = "fileChooserFormColumnFilename";
        public const string DAYVIEWERCANCELEDTEXT = "dayViewerCanceledText";
        public const string UPDATEERROR = "updateError";
        public const string INFOTAXES = "infoTaxes";
        public const string RCPT_VERIFY = "rcpt.verify";
        public const string DATAPRINTFORMPRINTONLYNONEMPTYCHECKBOX = "dataPrintFormPrintOnlyNonEmptyCheckbox";
        public const string EXPORTFORMCHOSENDAY = "exportFormChosenDay";
        public const string SPLASHWAITDOWNLOADING = "splashWaitDownloading";
        public const string REP_NEXT_MAINTENANCE = "rep.next_maintenance";
        public const string DUMPCANCELED = "dumpCanceled";
        public const string VERIFYFORMNOTVERYFIEDOK = "verifyFormNotVeryfiedOK";
        public const string TOTALQUANTITYPACKAGEEXPORTNAME = "totalQuantityPackageExportName";
        public const string ALLDOCUMENTSPRINTOK = "allDocumentsPrintOK";
        public const string CARDREADINGDIALOGFILELISTDUMPSTARTEDINFO = "cardReadingDialogFileListDumpStartedInfo";
        public const string DAYMENUVERIFY = "dayMenuVerify";
        public const string FILTERTABAPPLYRESETBUTTON = "filterTabApplyResetButton";
        public const string CARDREADINGDIALOGCANCELBUTTONCLOSETEXT = "cardReadingDialogCancelButtonCloseText";
        public const string TIMEOUT = "timeout";
        public const string PRINTINGPRINTEDINFO = "printingPrintedInfo";
        public const string TOOLBUTTONEXPORTTOXLSXTIP = "toolButtonExportToXlsxTip";
        public const string LANSTATUS9 = "lanStatus9";
        public const string READERROR = "readError";
        public const string OPTIONSFORMPATHGROUPRESTORELAST = "optionsFormPathGroupRestoreLast";
        public const string SALEHISTORYNOSALEINTHISDAY = "saleHistoryNoSaleInThisDay";
        public const string DATAPRINTFORMCASHSTATETEXT = "dataPrintFormCashStateText";
        public const string OPTIONSFORMPATHGROUP = "optionsFormPathGroup";
        public const string ARTICLESSALETABPACKAGESTABSALEVALUE = "articlesSaleTabPackagesTabSaleValue";
        public const string DATAPRINTFORMCONFREPORTTEXT = "dataPrintFormConfReportText";
        public const string CHARTFORMPIETYPE = "chartFormPieType";
        public const string TOOLTIPTOTALPACKAGES = "toolTipTotalPackages";
        /// <summary>
        /// doc_template keeps the underscore style of the other doc_ values. Its value is the name
        /// in lower case, unchanged.
        /// </summary>
        public const string DOC_TEMPLATE = "doc_template";
        public const string TEXTVIEWFORMMENUPRINT = "textViewFormMenuPrint";
        public const string PROGRAMINVALIDPHONELABEL = "programInvalidPhoneLabel";
        public const string CHARTFORMFILEEXPORT = "chartFormFileExport";
        public const string SALEINFOFORMCOLUMNDATE = "saleInfoFormColumnDate";
        public const string ABOUTFORMTITLE = "aboutFormTitle";
        public const string TEXTVIEWFORMTITLE = "textViewFormTitle";
        public const string REP_PAYMENTS = "rep.payments";
        public const string DAYVIEWERMENUALLPRINTOUTS = "dayViewerMenuAllPrintouts";
        public const string CARDREADINGDIALOGNUMBERSFILTER = "cardReadingDialogNumbersFilter";
        public const string VERIFYFORMINCORRECTUNIQUENUMBER = "verifyFormIncorrectUniqueNumber";
        public const string EXPORTTXTPACKAGELINE2 = "exportTxtPackageLine2";
        public const string EXPORTTXTPACKAGELINE3 = "exportTxtPackageLine3";
        public const string VERIFYFORMTITLE = "verifyFormTitle";
        public const string EXPORTTXTPACKAGELINE1 = "exportTxtPackageLine1";
        public const string EXPORTTXTPACKAGELINE6 = "exportTxtPackageLine6";
        public const string HISTORYSALEFORMPRICEHISTORYBUTTON = "historySaleFormPriceHistoryButton";
        public const string EXPORTHTMLTITLE4 = "exportHtmlTitle4";
        public const string EXPORTHTMLSALEANALYSISTITLE = "exportHtmlSaleAnalysisTitle";
        public const string ABOUTFORMVERSIONTEXT = "aboutFormVersionText";
        public const string SALEINFOFORMGOTODAYBUTTON = "saleInfoFormGoToDayButton";
        public const string INFOCARDLABEL = "infoCardLabel";
        public const string ITEM_RECEIVED_REG = "item_received_reg";
        public const string VERIFYFORMBREAKBUTTON = "verifyFormBreakButton";
        public const string REP_INVENTORY = "rep.inventory";
        public const string FILECHOOSERFORMUNCHECKALLBUTTON = "fileChooserFormUnCheckAllButton";
        public const string REP_INIT_UNBLOCK_RAM = "rep.init_unblock_ram";
        public const string DEVICECONNECTIONERROR = "deviceConnectionError";
        public const string FILTERTABFILTERACTIVECHECKBOX = "filterTabFilterActiveCheckbox";
        public const string WRITECANCELEDERROR = "writeCanceledError";
        public const string EJ_CLOSE_CARRIER = "ej_close_carrier";
        public const string DATABACKUPFORMLABELFROM = "dataBackupFormLabelFrom";
        public const string SALEINFOFORMCOLUMNNUMBER = "saleInfoFormColumnNumber";
        public const string EXPORTTOTALREPORTLASTRECEIPT = "exportTotalReportLastReceipt";
        public const string EXPORTFORMDAYBYDAYTIP = "exportFormDayByDayTip";
        public const string SERV_STAT = "serv.stat";
        public const string REP_KONFIG = "rep.konfig";
        public const string DATAPRINTFORMUNCHECKALLBUTTON = "dataPrintFormUncheckAllButton";
        public const string SERV_LONG_TEST = "serv.long_test";
        public const string OPTIONSFORMPATHGROUPAUTOANALYSIS = "optionsFormPathGroupAutoAnalysis";
        public const string NOPREVIEWFILTER = "noPreviewFilter";
        /// <summary>
        /// The value "df5e_er1" is a prefix of "df5e_er108", which is also declared here. A prefix
        /// or starts-with match would confuse the two, so only whole-string equality tells them
        /// apart.
        /// </summary>
        public const string DF5E_ER1 = "df5e_er1";
        public const string EXPORTTOTALCANCELEDITEMS = "exportTotalCanceledItems";
        public const string DATAPRINTFORMINVOICETEXT = "dataPrintFormInvoiceText";
        public const string FILTERTABFILTEREDTEXTENDSWITH = "filterTabFilteredTextEndsWith";
        public const string CHARTMENUWHOLEPERIODPAYMENTS = "chartMenuWholePeriodPayments";
        public const string DAYMENUERRORDELETINGFILE = "dayMenuErrorDeletingFile";
        public const string RCPT_COPY = "rcpt_copy";
        public const string REP_CURRENT_VAT = "rep.current_vat";
        /// <summary>
        /// "inv.verify" and "rcpt.verify" (RCPT_VERIFY) end in the same "verify" segment. They
        /// differ only in the part before the dot.
        /// </summary>
        public const string INV_VERIFY = "inv.verify";
        public const string FILTERPACKAGEINVISIBLEQUESTION = "filterPackageInvisibleQuestion";
        public const string CONNECTDIALOGCONNECTEDWITH = "connectDialogConnectedWith";
        public const string HISTORYSALEFORMTITLE = "historySaleFormTitle";
        public const string TOOLTIPTOTALSALE = "toolTipTotalSale";
        public const string MENUFILEEXPORTTOFILE = "menuFileExportToFile";
        public const string DOC_TIME_SHIFT = "doc_time_shift";
        public const string INCORRECTDATA = "incorrectData";
        public const string DAYVIEWERMENUDAILYREPORT = "dayViewerMenuDailyReport";
        public const string FILTEROPTIONSHOURFILTER = "filterOptionsHourFilter";
        public const string PDFPRINTERPAGELABEL = "pdfPrinterPageLabel";
        public const string DAYVIEWERUNKNOWNPRINT = "dayViewerUnknownPrint";
        public const string TEXTVIEWFORMLABELOF = "textViewFormLabelOf";
        public const string CHARTMENUWHOLEPERIODBESTSELLERS = "chartMenuWholePeriodBestsellers";
        public const string DAYVIEWERMENUCHECKEDRANGE = "dayViewerMenuCheckedRange";
        /// <summary>
        /// The value puts "Inv" between "Menu" and "Checked", giving
        /// "dayViewerMenuInvCheckedRange". It differs from DAYVIEWERMENUCHECKEDRANGE only by those
        /// three letters.
        /// </summary>
        public const string DAYVIEWERMENUINVCHECKEDRANGE = "dayViewerMenuInvCheckedRange";
        public const string PLUSBUTTONINFODIFFERENTTAXES = "plusButtonInfoDifferentTaxes";
        public const string YES = "yes";
        public const string FILTERTAX = "filterTax";
        public const string MENUFILE = "menuFile";
        public const string REP_TEST = "rep.test";
        public const string PERIODGROUPONLYINHOURS = "periodGroupOnlyInHours";
        public const string CHARTFORMLABELTYPETEXT = "chartFormLabelTypeText";
        public const string EXPORTFORMTITLEPRINTING = "exportFormTitlePrinting";
        public const string CHOOSECARDLABEL = "chooseCardLabel";
        public const string EXPORTHTMLTITLE1 = "exportHtmlTitle1";
        public const string CHARTFORMDOUGHNUTTYPE = "chartFormDoughnutType";
        public const string CHARTPALETTE = "chartPalette";
        public const string DATABACKUPFORMPATHLABEL = "dataBackupFormPathLabel";
        public const string DOC_SUPERFORM = "doc_superform";
        public const string INCORRECTDATARECEIVED = "incorrectDataReceived";
        public const string RCPT_OF_PAYMENT_REG = "rcpt_of_payment_reg";
        public const string FILTERTABTOLABEL = "filterTabToLabel";
        public const string CARDREADINGDIALOGDUMPSTARTED = "cardReadingDialogDumpStarted";
        public const string PRINTINGPDFTITLE = "printingPdfTitle";
        public const string DATAPRINTFORMINVENTORYREPORTTEXT = "dataPrintFormInventoryReportText";
        public const string LANSTATUS5 = "lanStatus5";
        public const string ERRORTITLE = "errorTitle";
        public const string MENUFILECHOOSEFOLDER = "menuFileChooseFolder";
        public const string DAYVIEWERLOADINGERROR = "dayViewerLoadingError";
        public const string FILECHOOSERFORMDOWNLOADCHECKEDFILES = "fileChooserFormDownloadCheckedFiles";
        /// <summary>
        /// The value "rep.serv.fmstat" has two dots. SERV_FMSTAT holds "serv.fmstat", so the
        /// shorter value is the tail of the longer one, not its start.
        /// </summary>
        public const string REP_SERV_FMSTAT = "rep.serv.fmstat";
        public const string ERRORSONREADERROR = "errorsOnReadError";
        public const string ARTICLEQUANTITYEXPORTNAME = "articleQuantityExportName";
        public const string EXPORTFILEHTML = "exportFileHTML";
        public const string SERV_VERSION = "serv.version";
        public const string REP_ITEMS = "rep.items";
        public const string EXPORTTOTALCANCELEDRECEIPTS = "exportTotalCanceledReceipts";
        public const string REP_DEPARTMENTS = "rep.departments";
        public const string PACKAGESINFOFORMTITLE = "packagesInfoFormTitle";
        public const string DAYVIEWERVERIFYBUTTONTOOLTIP = "dayViewerVerifyButtonTooltip";
        public const string LANSTATUS1 = "lanStatus1";
        public const string READDAYSINFO = "readDaysInfo";
        public const string EXPORTPRICEFORMSAVEBUTTON = "exportPriceFormSaveButton";
        public const string DAYVIEWERCOLUMNPRINTTIME = "dayViewerColumnPrintTime";
        /// <summary>
        /// Each month constant keeps the two-digit number of its name, so MONTH01 holds "month01"
        /// and MONTH12 holds "month12". Checked one by one, all twelve months from 01 to 12 are
        /// declared in this class, in mixed order.
        /// </summary>
        public const string MONTH01 = "month01";
        public const string VERIFYFORMVERYFIEDOK = "verifyFormVeryfiedOK";
        public const string DAYMENUREALLYDELETEQUESTION = "dayMenuReallyDeleteQuestion";
        public const string MONTH02 = "month02";
        public const string MONTH05 = "month05";
        public const string MONTH04 = "month04";
        public const string MONTH07 = "month07";
        public const string MONTH06 = "month06";
        public const string STATUSPACKAGESSALEVALUE = "statusPackagesSaleValue";
        public const string MONTH08 = "month08";
        /// <summary>
        /// "rcpt.orig", "rcpt.cancel" and "rcpt.verify" are the dotted rcpt values here. RCPT_COPY,
        /// RCPT_TRAINING, RCPT_TRAINING_COPY, RCPT_OF_PAYMENT and RCPT_OF_PAYMENT_REG use
        /// underscores instead, for example "rcpt_training_copy".
        /// </summary>
        public const string RCPT_ORIG = "rcpt.orig";
        public const string PRINTINGNOTVERIFIEDINFO = "printingNotVerifiedInfo";
        public const string REP_EDIT_CARD = "rep.edit_card";
        public const string RECEIPTPRINTOK = "receiptPrintOK";
        public const string DATAPRINTFORMDEPARTMENTSREPORTTEXT = "dataPrintFormDepartmentsReportText";
        public const string MONTH11 = "month11";
        public const string MONTH10 = "month10";
        public const string MONTH12 = "month12";
        public const string CARDCHECKINDEXMISSING = "cardCheckIndexMissing";
        public const string DATABACKUPFORMDATATYPE = "dataBackupFormDataType";
        public const string FILTEROPTIONSLABELFILTER = "filterOptionsLabelFilter";
        public const string CHARTFORMSPLINETYPE = "chartFormSplineType";
        public const string CHARTFORMLABELCOLORTEXT = "chartFormLabelColorText";
        public const string CONNECTDIALOGLANINFOLABEL = "connectDialogLANInfoLabel";
        public const string DAYMENUSHOWPRINTS = "dayMenuShowPrints";
        public const string OPTIONSFORMCANNOTASSOCIATEUSEADMIN = "optionsFormCannotAssociateUseAdmin";
        /// <summary>
        /// The value keeps the upper-case "3D", "chartForm3DCheckboxText". As with every value
        /// here, the digit and letter case are part of the string.
        /// </summary>
        public const string CHARTFORM3DCHECKBOXTEXT = "chartForm3DCheckboxText";
        public const string EXPORTTXTPACKAGENAMELABEL = "exportTxtPackageNameLabel";
        public const string MENUFILEEXPORTTOPDF = "menuFileExportToPdf";
        /// <summary>
        /// The value is "sysmessage" in one lower-case word. It has no capital M, unlike the
        /// camelCase style of most neighbouring values.
        /// </summary>
        public const string SYSMESSAGE = "sysmessage";
        public const string REP_EJ_HISTORY = "rep.ej_history";
        public const string OUTOFRANGEPARAMETER = "outOfRangeParameter";
        public const string FILTERTABVALUELABEL = "filterTabValueLabel";
        public const string CONNECTDIALOGLANTEXT = "connectDialogLANText";
        public const string CONNECTDIALOGWIFITEXT = "connectDialogWifiText";
        public const string CARDCHECKINDEXOPENERROR = "cardCheckIndexOpenError";
        public const string ARTICLESSALETABSALECOLUMNVALUE = "articlesSaleTabSaleColumnValue";
        public const string EXPORTFORMTOTALSALE = "exportFormTotalSale";
        public const string CHARTMENUDAYHOURRECEIPTS = "chartMenuDayHourReceipts";
        public const string VIEWFILTERWINDOWTITLE = "viewFilterWindowTitle";
        public const string RCPT_TRAINING_COPY = "rcpt_training_copy";
        public const string DATAPRINTFORMARTICLESREPORTTEXT = "dataPrintFormArticlesReportText";
        public const string REP_EJ_SUM = "rep.ej_sum";
        public const string FILECHOOSERFORMCOLUMNDOWNLOAD = "fileChooserFormColumnDownload";
        /// <summary>
        /// INFOUNIQUENUMBER_ further down differs from this name only by a trailing underscore, but
        /// holds "infoUniqueNumberInfo". So the two constants carry different strings.
        /// </summary>
        public const string INFOUNIQUENUMBER = "infoUniqueNumber";
        public const string DATAPRINTFORMSERVICECOUNTERSDELETIONTEXT = "dataPrintFormServiceCountersDeletionText";
        public const string PACKAGESDATALISTTOOLTIP = "packagesDataListToolTip";
        public const string SERV_CODEPAGE = "serv.codepage";
        public const string DOC_ARTICLES = "doc_articles";
        public const string MENUPROGRAMSETTINGS = "menuProgramSettings";
        public const string UPDATEDINFOTEXTDAY = "updatedInfoTextDay";
        public const string CANNOTEXPORTTOPDFERROR = "cannotExportToPDFError";
        public const string PERIODGROUPFROM = "periodGroupFrom";
        public const string MONTH03 = "month03";
        public const string MONTH09 = "month09";
        /// <summary>
        /// The value keeps "STX" in capitals inside it, "wrongDataInSTXBuffer", while STXMISSING
        /// uses lower-case "stxMissing". The same letters appear in two casings across this class.
        /// </summary>
        public const string WRONGDATAINSTXBUFFER = "wrongDataInSTXBuffer";
        public const string ARTICLESSALETABTOTALSALE = "articlesSaleTabTotalSale";
        public const string EXPORTTXTLINE4 = "exportTxtLine4";
        public const string PROGRAMINVALIDMAIL = "programInvalidMail";
        public const string DAILYREPORTEXPORTNAME = "dailyReportExportName";
        public const string DATAPRINTFORMPRINTBUTTON = "dataPrintFormPrintButton";
        public const string CASHTEXT = "cashText";
        public const string STATUSTOTALVALUE = "statusTotalValue";
        public const string MENUFILEEXPORTPRINTING = "menuFileExportPrinting";
        public const string CONNECTDIALOGCONNECTBUTTON = "connectDialogConnectButton";
        public const string REP_CLERK_X = "rep.clerk.x";
        /// <summary>
        /// REP_CLERK_X and REP_CLERK_Z are adjacent and differ only in the final letter of
        /// "rep.clerk.x" and "rep.clerk.z".
        /// </summary>
        public const string REP_CLERK_Z = "rep.clerk.z";
        public const string CHARTFORMFILESAVEDOK = "chartFormFileSavedOK";
        public const string STXMISSING = "stxMissing";
        public const string CARDREADINGDIALOGDUMPCANCELED = "cardReadingDialogDumpCanceled";
        public const string LANSTATUS6 = "lanStatus6";
        public const string EXPORTFILEXLSX = "exportFileXLSX";
        public const string CHARTMENUDAYHOURSALE = "chartMenuDayHourSale";
        public const string EXPORTFORMWRITETOLABEL = "exportFormWriteToLabel";
        public const string PACKAGESINFOFORMGOTODAYBUTTON = "packagesInfoFormGoToDayButton";
        public const string PRINTINGTOTALSALETITLE = "printingTotalSaleTitle";
        public const string TEXTVIEWFORMTOOLTIP2BUTTON = "textViewFormToolTip2Button";
        public const string REP_CATEGORIES = "rep.categories";
        public const string SALEINFOFORMTITLE = "saleInfoFormTitle";
        public const string SERV_CLEAR_COUNTERS = "serv.clear_counters";
        public const string FILEEXPORTERROR = "fileExportError";
        public const string LANSTATUS0 = "lanStatus0";
        public const string PATHGROUP = "pathGroup";
        public const string SPLASHWAITEXPORTINGNAMES = "splashWaitExportingNames";
        public const string CARDREADINGDIALOGTITLE = "cardReadingDialogTitle";
        public const string MENUFILEEXPORTTOTXT = "menuFileExportToTxt";
        public const string DAYVIEWERSAVEPDFBUTTONTOOLTIP = "dayViewerSavePDFButtonTooltip";
        public const string ARTICLESSALETABSALE = "articlesSaleTabSale";
        public const string DATAPRINTFORMCHOOSEDATALABEL = "dataPrintFormChooseDataLabel";
        public const string LANSTATUS2 = "lanStatus2";
        public const string DATAPRINTFORMFINANCIALREPORTTEXT = "dataPrintFormFinancialReportText";
        public const string MENUPROGRAM = "menuProgram";
        public const string PRINTINGCANCELEDINFO = "printingCanceledInfo";
        public const string SERV_RECS = "serv.recs";
        public const string SPLASHWAITLABELSANALYZING = "splashWaitLabelsAnalyzing";
        public const string TEXTVIEWFORMMENUSELECTALL = "textViewFormMenuSelectAll";
        public const string TEXTVIEWFORMMENUCOPYSELECTED = "textViewFormMenuCopySelected";
        public const string OPTIONSFORMSELECTGROUPSELECTEDCANCELEDACTIVECOLOR = "optionsFormSelectGroupSelectedCanceledActiveColor";
        public const string SERV_SET_HEADER = "serv.set_header";
        public const string EXPORTPDFTITLE3 = "exportPdfTitle3";
        public const string PRINTINGTOTALPACKAGESTITLE = "printingTotalPackagesTitle";
        public const string PAY_IN_FIRST = "pay.in_first";
        public const string READDAYSNOPOSITIONSINFO = "readDaysNoPositionsInfo";
        public const string HISTORYSALEFORMQUANTITYHISTORYCHARTTITLE = "historySaleFormQuantityHistoryChartTitle";
        public const string TEXTVIEWFORMMENUSAVETOPDF = "textViewFormMenuSaveToPdf";
        public const string FILTERCARDLABEL = "filterCardLabel";
        public const string PRINTINGNOMATCHINGPRINTOUTS = "printingNoMatchingPrintouts";
        public const string FTPRESPONSEERROR = "ftpResponseError";
        public const string PLUSBUTTONWINDOWTITLE = "plusButtonWindowTitle";
        public const string REP_VERIFY = "rep.verify";
        public const string PRINTINGNUMBER = "printingNumber";
        public const string DAYVIEWERMENUCHECKEDRECEIPTS = "dayViewerMenuCheckedReceipts";
        public const string EXPORTHTMLTITLE2 = "exportHtmlTitle2";
        public const string FILTEROPTIONSFROMNUMBER = "filterOptionsFromNumber";
        public const string FILTEROPTIONSFROMDOCNUMBER = "filterOptionsFromDocNumber";
        public const string CARDREADINGDIALOGFILESNAMESREAD = "cardReadingDialogFilesNamesRead";
        public const string DATAPRINTFORMDAILYREPORTTEXT = "dataPrintFormDailyReportText";
        public const string EXTERRORUNKNOWN = "extErrorUnknown";
        public const string CARDCHECKDELETEFILEERROR = "cardCheckDeleteFileError";
        public const string OPTIONSFORMASSOCIATEGROUP = "optionsFormAssociateGroup";
        public const string CHARTFORMLABELSCHECKBOXTEXT = "chartFormLabelsCheckboxText";
        public const string NODATAREADFORDAY = "noDataReadForDay";
        public const string REPORTSDATESERROR = "reportsDatesError";
        public const string CARDCHECKDELETEFILESQUESTION = "cardCheckDeleteFilesQuestion";
        public const string ARTICLESSALETABSALECOLUMNTAX = "articlesSaleTabSaleColumnTax";
        public const string HISTORYSALEFORMCLOSEBUTTON = "historySaleFormCloseButton";
        public const string SPLASHWAITPRINTING = "splashWaitPrinting";
        public const string XMLFILEREADERROR = "xmlFileReadError";
        public const string EXPORTTOTALREPORTPERIODSTART = "exportTotalReportPeriodStart";
        public const string SERV_TEST_PRINTER = "serv_test_printer";
        public const string DATABACKUPFORMTITLE = "dataBackupFormTitle";
        public const string CARDREADINGDIALOGNOFILESAFTERFILTER = "cardReadingDialogNoFilesAfterFilter";
        public const string TITLEVERSION = "titleVersion";
        public const string FILTERTABFILTEREDTEXTLABEL = "filterTabFilteredTextLabel";
        public const string EXPORTTOTALREPORTFINISHEDRECEIPTS = "exportTotalReportFinishedReceipts";
        /// <summary>
        /// The word "restore" is lower-case inside this value,
        /// "optionsFormWindowOptionsGrouprestoreSize", but capitalised in
        /// OPTIONSFORMWINDOWOPTIONSGROUPRESTOREPOSITION's "…RestorePosition". Matching one casing
        /// pattern will not find both.
        /// </summary>
        public const string OPTIONSFORMWINDOWOPTIONSGROUPRESTORESIZE = "optionsFormWindowOptionsGrouprestoreSize";
        public const string ABOUTFORMWEUSE = "aboutFormWeUse";
        public const string CARDREADINGDIALOGDATAVALID = "cardReadingDialogDataValid";
        public const string CARDREADINGDIALOGCANCELED = "cardReadingDialogCanceled";
        public const string RCPT_TRAINING = "rcpt_training";
        public const string VERIFYFORMCOLUMNDAYNUMBER = "verifyFormColumnDayNumber";
        public const string INCORRECTRESPONSEFORMAT = "incorrectResponseFormat";
        public const string MENUFISCALCHECKCARD = "menuFiscalCheckCard";
        public const string DATAPRINTFORMPAYOUTTEXT = "dataPrintFormPayOutText";
        public const string PROGRAMINVALIDINFOLABEL = "programInvalidInfoLabel";
        public const string NAKONINIT = "NAKOnInit";
        public const string DAYVIEWERNORECEIPTSCHOSEN = "dayViewerNoReceiptsChosen";
        public const string DAYVIEWERNOINVOICESCHOSEN = "dayViewerNoInvoicesChosen";
        public const string HISTORYMENUSALE = "historyMenuSale";
        public const string PERIODGROUPNUMBERS = "periodGroupNumbers";
        public const string OPTIONSFORMCHECKNEWVERSIONTIPTITLE = "optionsFormCheckNewVersionTipTitle";
        public const string EXPORTPDFPACKAGESTITLE1 = "exportPdfPackagesTitle1";
        public const string MENU = "menu";
        public const string CARDREADINGDIALOGEND = "cardReadingDialogEnd";
        /// <summary>
        /// The name is only PROTOKOL, but the value adds a "connect" prefix: "connectProtokol".
        /// Search for the value to find where it is matched.
        /// </summary>
        public const string PROTOKOL = "connectProtokol";
        public const string TIMESERVICE = "timeService";
        public const string DATAEXPORTRECEIPTLINESDAY = "dataExportReceiptLinesDay";
        public const string DATAEXPORTRECEIPTLINESDAYS = "dataExportReceiptLinesDays";
        public const string DATAEXPORTRECEIPTLINESTOTAL = "dataExportReceiptLinesTotal";
        public const string DATAEXPORTTIMESERVICESDAY = "dataExportTimeServicesDay";
        public const string DATAEXPORTTIMESERVICESDAYS = "dataExportTimeServicesDays";
        public const string DATAEXPORTTIMESERVICESTOTAL = "dataExportTimeServicesTotal";
        /// <summary>
        /// The _TIP constants drop the underscore in their values: DATAEXPORTRECEIPTLINESDAY_TIP
        /// holds "dataExportReceiptLinesDayTip". Each _TIP value is the value of the constant
        /// without _TIP, plus "Tip". For example, DATAEXPORTTIMESERVICESTOTAL holds
        /// "dataExportTimeServicesTotal" and its _TIP partner holds
        /// "dataExportTimeServicesTotalTip".
        /// </summary>
        public const string DATAEXPORTRECEIPTLINESDAY_TIP = "dataExportReceiptLinesDayTip";
        public const string DATAEXPORTRECEIPTLINESDAYS_TIP = "dataExportReceiptLinesDaysTip";
        public const string DATAEXPORTRECEIPTLINESTOTAL_TIP = "dataExportReceiptLinesTotalTip";
        public const string DATAEXPORTTIMESERVICESDAY_TIP = "dataExportTimeServicesDayTip";
        public const string DATAEXPORTTIMESERVICESDAYS_TIP = "dataExportTimeServicesDaysTip";
        public const string DATAEXPORTTIMESERVICESTOTAL_TIP = "dataExportTimeServicesTotalTip";
        public const string EXPORTRECEIPTLINESDATA = "exportReceiptLinesData";
        public const string EXPORTRECEIPTLINESTIME = "exportReceiptLinesTime";
        /// <summary>
        /// Name and value differ: EXPORTRECEIPTLINESNUMBER holds "exportReceiptLinesReceiptNumber",
        /// with an extra "Receipt" before "Number".
        /// </summary>
        public const string EXPORTRECEIPTLINESNUMBER = "exportReceiptLinesReceiptNumber";
        public const string EXPORTRECEIPTLINESDAYNUMBER = "exportReceiptLinesDayNumber";
        /// <summary>
        /// The EXPORTITEM constants do not produce "exportItem…" values. They share the
        /// "exportReceiptLinesItem" prefix, ending in Name, Quantity, "price" (lower-case p), Value
        /// and VatLetter.
        /// </summary>
        public const string EXPORTITEMNAME = "exportReceiptLinesItemName";
        public const string EXPORTITEMQUANTITY = "exportReceiptLinesItemQuantity";
        public const string EXPORTITEMPRICE = "exportReceiptLinesItemprice";
        public const string EXPORTITEMVALUE = "exportReceiptLinesItemValue";
        /// <summary>
        /// The name ends in VAT, but the value ends in "VatLetter", with "Vat" in mixed case. Both
        /// the extra word and the casing matter when matching.
        /// </summary>
        public const string EXPORTITEMVAT = "exportReceiptLinesItemVatLetter";
        /// <summary>
        /// Unlike its neighbours, this value has "Receipts" in the plural:
        /// "exportReceiptsLinesUniqueNumber" rather than "exportReceiptLines…". A shared-prefix
        /// match on "exportReceiptLines" does not include it.
        /// </summary>
        public const string EXPORTRECEIPTLINESUNIQUENUMBER = "exportReceiptsLinesUniqueNumber";
        /// <summary>
        /// The value adds "ForThisDay" to what the name says, "exportNoTimeServicesForThisDay", so
        /// the full string is longer than the name suggests.
        /// </summary>
        public const string EXPORTNOTIMESERVICES = "exportNoTimeServicesForThisDay";
        public const string EXPORTTIMESERVICESTART = "exportTimeServiceStart";
        public const string EXPORTTIMESERVICEEND = "exportTimeServiceEnd";
        public const string EXPORTTIMESERVICENUMBER = "exportTimeServiceNumber";
        /// <summary>
        /// The name says TIMEPRICING, but the value inserts "Service":
        /// "exportTimeServicePricingNumber". It therefore shares the "exportTimeService" prefix
        /// with the start, end and number values above.
        /// </summary>
        public const string EXPORTTIMEPRICINGNUMBER = "exportTimeServicePricingNumber";
        public const string DAYVIEWERTIMESERVICECHECKBOXNAME = "dayViewerTimeServiceCheckBoxName";
        /// <summary>
        /// The value is spelled "dataPrintFormOnlyCanceledPrintouts" although the name has
        /// "CACELED". Search for the value, not the name's spelling.
        /// </summary>
        public const string DATAPRINTFORMONLYCACELEDPRINTOUTS = "dataPrintFormOnlyCanceledPrintouts";
        public const string DATABACKUPFORMFISCALMEMORY = "dataBackupFormFiscalMemory";
        public const string DATABACKUPFORMPROTECTEDMEMORY = "dataBackupFormProtectedMemory";
        /// <summary>
        /// Both CARDREADINGINFO constants hold values that start with "cardInfo"
        /// ("cardInfoFileNotChanged" and "cardInfoToDownload"), not "cardReadingInfo". They fall
        /// outside the many "cardReadingDialog…" values.
        /// </summary>
        public const string CARDREADINGINFOFILENOTCHANGED = "cardInfoFileNotChanged";
        public const string CARDREADINGINFOTODOWNLOAD = "cardInfoToDownload";


        public const string MENUONLINE = "menuOnline";
        public const string MENUONLINESCHEDULER = "menuOnlineScheduler";
        public const string MENUONLINEREADFMFILE = "menuOnlineReadFMFile";
        public const string MENUONLINEREADPMFILE = "menuOnlineReadPMFile";
        /// <summary>
        /// The MENUONLINEREADPMFILEFILE and …DRIVE values drop "Read" and "File":
        /// "menuOnlinePMFromFile" and "menuOnlinePMFromDrive". Name and value do not line up word
        /// for word.
        /// </summary>
        public const string MENUONLINEREADPMFILEFILE = "menuOnlinePMFromFile";
        public const string MENUONLINEREADPMFILEDRIVE = "menuOnlinePMFromDrive";
        public const string MENUONLINEDUMPPMFILE = "menuOnlineDumpPMFile";
        /// <summary>
        /// Here the value has a lower-case "report", "menuOnlineReadreport". The next two drop
        /// "Period": MENUONLINEPERIODREPORT holds "menuOnlineReport" and MENUONLINEPERIODREPORTLAST
        /// holds "menuOnlineLastReport".
        /// </summary>
        public const string MENUONLINEREADREPORT = "menuOnlineReadreport";
        public const string MENUONLINEPERIODREPORT = "menuOnlineReport";
        public const string MENUONLINEPERIODREPORTLAST = "menuOnlineLastReport";
        public const string MENUONLINEPRINTOUTSVIEWER = "menuOnlinePrintoutsViewer";

        public const string SCHEDULERTITLE = "schedulerTitle";
        /// <summary>
        /// The name lists RS before USB, but the value puts USB first: "schedulerUSBRSConnection".
        /// Only the value is used at run time.
        /// </summary>
        public const string SCHEDULERRSUSBCNNECTION = "schedulerUSBRSConnection";
        public const string SCHEDULERLANCONNECTION = "schedulerLanConnection";
        public const string SCHEDULERCONNECTIONTEST = "schedulerConnectionTest";
        public const string SCHEDULERNAME = "schedulerName";
        /// <summary>
        /// The scheduler values are spelled "schedulerRepeaatEvery" and "schedulerBeginingAt". Each
        /// must be matched exactly as written, whatever the name says.
        /// </summary>
        public const string SCHEDULERREPEATEVERY = "schedulerRepeaatEvery";
        public const string SCHEDULERBEGGINGAT = "schedulerBeginingAt";
        public const string SCHEDULERDELETESELECTED = "schedulerDeleteSelected";
        public const string SCHEDULERDELETEALL = "schedulerDeleteAll";
        public const string SCHEDULERADDSCHEDULE = "schedulerAddSchedule";
        public const string SCHEDULERSAVEDEFINED = "schedulerSaveDefined";
        public const string SCHEDULERNONAMEERROR = "schedulerNoNameError";
        public const string SCHEDULERDESCRIPTION = "schedulerDescription";
        public const string SCHEDULERCHANGESSAVED = "schedulerChangesSaved";

        public const string OPENFILEDIALOGTITLE = "openFileDialogTitle";
        public const string OPENFILEDIALOGFMFILE = "openFileDialogFMFile";
        public const string OPENFILEDIALOGPMFILE = "openFileDialogPMFile";
        /// <summary>
        /// Name and value differ: OPENFILEDIALOGPMDRIVE holds "openCardDrive", which does not share
        /// the "openFileDialog" prefix of the three constants above it.
        /// </summary>
        public const string OPENFILEDIALOGPMDRIVE = "openCardDrive";

        /// <summary>
        /// The value starts "perioReportWait" without the d, so it does not share the
        /// "periodReport" prefix of the other PERIODREPORT constants below.
        /// </summary>
        public const string PERIODREPORTWAIT = "perioReportWait";
        public const string PERIODREPORTTITLE = "periodReportTitle";
        public const string PERIODREPORTMONTH = "periodReportMonth";
        public const string PERIODREPORTDOWNLOAD = "periodReportDownload";
        public const string PERIODREPORTTYPE = "periodReportType";
        public const string PERIODREPORTSHORT = "periodReportShort";
        public const string PERIODREPORTSUM = "periodReportSum";
        public const string PERIODREPORTDETAILED = "periodReportDetailed";
        public const string PERIODREPORTFINAL = "periodReportFinal";
        public const string PERIODREPORTEVENTSALL = "periodReportEventsAll";
        /// <summary>
        /// The value is "periodReportEventsProgamming", while the other events values end in All,
        /// Errors and Rest.
        /// </summary>
        public const string PERIODREPORTEVENTSPROGRAMMING = "periodReportEventsProgamming";
        public const string PERIODREPORTEVENTSERRORS = "periodReportEventsErrors";
        public const string PERIODREPORTEVENTSREST = "periodReportEventsRest";
        public const string PERIODREPORTERROR = "periodReportError";
        public const string MEMSERVICENOTEXISTS = "memServiceNotExists";
        public const string MEMORYVIEWDATA = "memoryViewData";
        public const string MEMORYVIEWALLDATA = "memoryViewAllData";
        /// <summary>
        /// The name has ALLJPK, but the value inserts "Data": "memoryViewAllDataJPK". It thus
        /// extends MEMORYVIEWALLDATA's "memoryViewAllData" by "JPK".
        /// </summary>
        public const string MEMORYVIEWALLJPK = "memoryViewAllDataJPK";
        public const string MEMORYVIEWCLASS = "memoryViewClass";
        public const string MEMORYVIEWTIME = "memoryViewTime";
        public const string MEMORYVIEWADDRESS = "memoryViewAddress";
        public const string MEMORYVIEWRD = "memoryViewRD";
        public const string MEMORYVIEWJPK = "memoryViewJPK";
        public const string MEMORYVIEWNAME = "memoryViewName";
        public const string MEMORYVIEWVALUE = "memoryViewValue";
        public const string MEMORYVIEWDOCUMENTCORRUPTED = "memoryViewDocumentCorrupted";
        public const string MEMORYVIEWVERIFY = "memoryViewVerify";
        public const string MEMORYVIEWPMERROR = "memoryViewPMError";
        public const string MEMORYVIEWCRCERROR = "memoryViewCRCError";
        public const string MEMORYVIEWNOSIGNATURE = "memoryViewNoSignature";
        /// <summary>
        /// The name abbreviates to CERTERROR, but the value spells out
        /// "memoryViewCertificateError".
        /// </summary>
        public const string MEMORYVIEWCERTERROR = "memoryViewCertificateError";
        public const string MEMORYVIEWVERIFYOK = "memoryViewVerifyOK";
        public const string MEMORYVIEWVERIFYERROR = "memoryViewVerifyError";
        /// <summary>
        /// Name and value differ entirely: PARAGONYZNIPEM holds "dataPrintFormNIPRCPts", a
        /// dataPrintForm value with upper-case "NIP" and "RCP" followed by lower-case "ts".
        /// </summary>
        public const string PARAGONYZNIPEM = "dataPrintFormNIPRCPts";
        public const string LISTADYSKOWTYTUL = "listaDyskowTytul";
        public const string LISTADYSKOWODSWIEZ = "listaDyskowOdswiez";
        public const string LISTADYSKOWWYBIERZ = "listaDyskowWybierz";
        /// <summary>
        /// The LISTADYSKOWKOLUMNA names add KOLUMNA, but their values leave it out:
        /// "listaDyskowLitera", "listaDyskowNazwa", "listaDyskowNumer", "listaDyskowRozmiar",
        /// "listaDyskowModel". They share the bare "listaDyskow" prefix with the title, refresh and
        /// choose values above.
        /// </summary>
        public const string LISTADYSKOWKOLUMNALITERA = "listaDyskowLitera";
        public const string LISTADYSKOWKOLUMNANAZWA = "listaDyskowNazwa";
        public const string LISTADYSKOWKOLUMNANUMER = "listaDyskowNumer";
        public const string LISTADYSKOWKOLUMNAROZMIAR = "listaDyskowRozmiar";
        public const string LISTADYSKOWKOLUMNAMODEL = "listaDyskowModel";
        /// <summary>
        /// The value has more words than the name: "menuDyskZKartaOnline". Search for the value to
        /// find where it is used.
        /// </summary>
        public const string MENUDYSKONLINE = "menuDyskZKartaOnline";
        public const string PRINTDOCNUMBER = "printDocNumber";
        /// <summary>
        /// ONLINERCPTBUF expands to "onlineRcptBuffer" in the value. The three tip constants that
        /// follow extend it with "Tip", "TipSum" and "TipDays", so the base value is a prefix of
        /// each.
        /// </summary>
        public const string ONLINERCPTBUF = "onlineRcptBuffer";
        public const string ONLINERCPTBUFTIP = "onlineRcptBufferTip";
        public const string ONLINERCPTBUFTIPSUM = "onlineRcptBufferTipSum";
        public const string ONLINERCPTBUFTIPDAYS = "onlineRcptBufferTipDays";
        /// <summary>
        /// The ONLINEBUFFORM constants hold "onlineBufRcptForm…" values, with "Rcpt" inserted.
        /// ONLINEBUFFORMMETHOD0 through 6 give seven values, "onlineBufRcptFormMethod0" to
        /// "onlineBufRcptFormMethod6", each differing only in its last digit.
        /// </summary>
        public const string ONLINEBUFFORMTITLE = "onlineBufRcptFormTitle";
        public const string ONLINEBUFFORMMETHOD0 = "onlineBufRcptFormMethod0";
        public const string ONLINEBUFFORMMETHOD1 = "onlineBufRcptFormMethod1";
        public const string ONLINEBUFFORMMETHOD2 = "onlineBufRcptFormMethod2";
        public const string ONLINEBUFFORMMETHOD3 = "onlineBufRcptFormMethod3";
        public const string ONLINEBUFFORMMETHOD4 = "onlineBufRcptFormMethod4";
        public const string ONLINEBUFFORMMETHOD5 = "onlineBufRcptFormMethod5";
        public const string ONLINEBUFFORMMETHOD6 = "onlineBufRcptFormMethod6";
        /// <summary>
        /// This value breaks the onlineBufRcptForm prefix: ONLINEBUFFORMBUTTON holds
        /// "onlineButtonExportBuf".
        /// </summary>
        public const string ONLINEBUFFORMBUTTON = "onlineButtonExportBuf";
        public const string UPDATEERRORFIREWALL = "updateErrorFirewall";
        /// <summary>
        /// The SIGMAJPK values switch to PascalCase starting with "Sigma", for example
        /// "SigmaJPKTip". Their upper-case S sets them apart from the camelCase values elsewhere in
        /// a case-sensitive comparison.
        /// </summary>
        public const string SIGMAJPKTIP = "SigmaJPKTip";
        /// <summary>
        /// The XML-file values drop the "JPK" in the names: "SigmaXMLFile", "SigmaXMLFileTitle" and
        /// "SigmaThisFieldIsRequired". They start with "Sigma" but not "SigmaJPK".
        /// </summary>
        public const string SIGMAJPKXMLFILE = "SigmaXMLFile";
        public const string SIGMAJPKXMLFILETITLE = "SigmaXMLFileTitle";
        public const string SIGMAJPKTHISFIELDISREQUIRED = "SigmaThisFieldIsRequired";
        /// <summary>
        /// Despite the SIGMAJPK prefix in its name, this value has no "Sigma" at all:
        /// "FileReadInCorrectly". FILTERALLFILES on the next line is the only value shown here with
        /// an underscore between capitalised words, "Filter_AllFiles".
        /// </summary>
        public const string SIGMAJPKFILERADINCORRECTLY = "FileReadInCorrectly";
        public const string FILTERALLFILES = "Filter_AllFiles";
        /// <summary>
        /// The casing inside this value is "Jpk", "SigmaJpkDataFormatError", while most neighbours
        /// use "JPK". A search for "SigmaJPK" will not find it.
        /// </summary>
        public const string SIGMAJPKDATAFORMATERROR = "SigmaJpkDataFormatError";
        public const string SIGMAJPKDATAFROM = "SigmaJPKDataFrom";
        public const string SIGMAJPKDATATO = "SigmaJPKDataTo";
        public const string SIGMAJPKTABHEADER = "SigmaJPKTabHeader";
        public const string SIGMAJPKTABINVOICES = "SigmaJPKTabInvoices";
        public const string SIGMAJPKREASON = "SigmaJPKReasonOfSubmission";
        public const string SIGMAJPKCURRENCYCODE = "SigmaJPKCurrencyCode";
        public const string SIGMAJPKTAXOFFICE = "SigmaJPKTaxOffice";
        public const string SIGMAJPKCOMPANYNAME = "SigmaJPKCompanyName";
        public const string SIGMAJPKTAXNUMBER = "SigmaJPKTaxNumber";
        public const string SIGMAJPKSTREET = "SigmaJPKStreet";
        public const string SIGMAJPKREGON = "SigmaJPKREGON";
        public const string SIGMAJPKNUMBER = "SigmaJPKNumber";
        /// <summary>
        /// Name and value differ: SIGMAJPKSUBNUMBER holds "SigmaJPKPlace".
        /// </summary>
        public const string SIGMAJPKSUBNUMBER = "SigmaJPKPlace";
        public const string SIGMAJPKPOSTALCODE = "SigmaJPKPostalCode";
        public const string SIGMAJPKCITY = "SigmaJPKCity";
        public const string SIGMAJPKPOST = "SigmaJPKPostOffice";
        public const string SIGMAJPKCOMMUNE = "SigmaJPKCommune";
        public const string SIGMAJPKCOUNTY = "SigmaJPKCounty";
        public const string SIGMAJPKVOIVODESHIP = "SigmaJPKVoivodeship";
        /// <summary>
        /// The value ends in upper-case "BUTTON", "SigmaJPKSaveToJPKBUTTON", while the next three
        /// button values end in "Button".
        /// </summary>
        public const string SIGMAJPKSAVETOJPK = "SigmaJPKSaveToJPKBUTTON";
        public const string SIGMAJPKSAVECOPY = "SigmaJPKSaveCopyButton";
        public const string SIGMAJPKREADFROMCOPY = "SigmaJPKReadFromCopyButton";
        public const string SIGMAJPKREADCHOOSE = "SigmaJPKChooseButton";
        /// <summary>
        /// The name ends in DATA, but the value ends in "ColumnDate".
        /// </summary>
        public const string SIGMAJPKCOLUMNDATA = "SigmaJPKColumnDate";
        public const string SIGMAJPKCOLUMNNUMBER = "SigmaJPKColumnNumber";
        public const string SIGMAJPKCOLUMNNAME = "SigmaJPKColumnName";
        public const string SIGMAJPKCOLUMNADDRESS = "SigmaJPKColumnAddress";
        public const string SIGMAJPKCOLUMNBUYERSCODE = "SigmaJPKColumnBuyersCode";
        public const string SIGMAJPKCOLUMNTAXNUMBER = "SigmaJPKColumnTaxNumber";
        public const string SIGMAJPKCOLUMNENDDATE = "SigmaJPKColumnEndDate";
        /// <summary>
        /// The tax-column constants pair a net sum with an amount for each letter, and the name
        /// alone can mislead. SIGMAJPKCOLUMNBASICNETSUM holds "SigmaJPKColumnNetSumA" and
        /// SIGMAJPKCOLUMNBASICNETVALUE holds "SigmaJPKColumnAmountA". For B and C,
        /// SIGMAJPKCOLUMNBSUM holds "…NetSumB" while SIGMAJPKCOLUMNSUMB holds "…AmountB", so the
        /// letter's position in the name decides which value you get.
        /// </summary>
        public const string SIGMAJPKCOLUMNBASICNETSUM = "SigmaJPKColumnNetSumA";
        public const string SIGMAJPKCOLUMNBASICNETVALUE = "SigmaJPKColumnAmountA";
        public const string SIGMAJPKCOLUMNBSUM = "SigmaJPKColumnNetSumB";
        public const string SIGMAJPKCOLUMNSUMB = "SigmaJPKColumnAmountB";
        public const string SIGMAJPKCOLUMNCSUM = "SigmaJPKColumnNetSumC";
        public const string SIGMAJPKCOLUMNSUMC = "SigmaJPKColumnAmountC";
        /// <summary>
        /// These two end the series with "SigmaJPKColumnSum0" and "SigmaJPKColumnSumFree". Unlike
        /// A, B and C, they follow "Sum" rather than "NetSum" or "Amount".
        /// </summary>
        public const string SIGMAJPKCOLUMN0SUM = "SigmaJPKColumnSum0";
        public const string SIGMAJPKCOLUMNFREESUM = "SigmaJPKColumnSumFree";
        public const string SIGMAJPKCOLUMNCHARGE = "SigmaJPKColumnCharge";
        /// <summary>
        /// The value spells "SigmaJPKColumnInvoiceType", although the name has INVOIDETYPE.
        /// </summary>
        public const string SIGMAJPKCOLUMNINVOIDETYPE = "SigmaJPKColumnInvoiceType";
        public const string SIGMAJPKCOLUMNCORRECTIONREASON = "SigmaJPKColumnCorrectionReason";
        /// <summary>
        /// Value spellings to match exactly: "SigmaJPKColumnCorrectioNumber" and, on the next line,
        /// "SigmaJPKColumnInvoicePerion".
        /// </summary>
        public const string SIGMAJPKCOLUMNCORRECTIONINVOICENUMBER = "SigmaJPKColumnCorrectioNumber";
        public const string SIGMAJPKCOLUMNINVOICEPERIOD = "SigmaJPKColumnInvoicePerion";
        public const string SIGMAJPKCOLUMNADVANCEPAYMENT = "SigmaJPKColumnAdvancePayment";
        public const string SIGMAJPKCOLUMNADVANCETAX = "SigmaJPKColumnAdvanceTax";
        public const string SIGMAJPKCOLUMNARTICLENAME = "SigmaJPKColumnArticleName";
        public const string SIGMAJPKCOLUMNUNIT = "SigmaJPKColumnUnit";
        public const string SIGMAJPKCOLUMNQUANTITY = "SigmaJPKColumnQuantity";
        public const string SIGMAJPKCOLUMNNETPRICE = "SigmaJPKColumnNetPrice";
        public const string SIGMAJPKCOLUMNGROSSPRICE = "SigmaJPKColumnGrossPrice";
        public const string SIGMAJPKCOLUMNDISCOUNTS = "SigmaJPKColumnDiscounts";
        public const string SIGMAJPKCOLUMNNETVALUE = "SigmaJPKColumnNetValue";
        public const string SIGMAJPKCOLUMNGROSSVALUE = "SigmaJPKColumnGrossValue";
        public const string SIGMAJPKCOLUMNTAX = "SigmaJPKColumnTax";
        /// <summary>
        /// Name and value differ: CHOOSETAXOFFICETITLE holds "ChooseTaxOfficeNumber". The two
        /// column constants after it hold "ChooseTaxOfficeName" and "ChooseTaxOfficeCode".
        /// </summary>
        public const string CHOOSETAXOFFICETITLE = "ChooseTaxOfficeNumber";
        public const string CHOOSETAXOFFICENAMECOLUMN = "ChooseTaxOfficeName";
        public const string CHOOSETAXOFFICECODECOLUMN = "ChooseTaxOfficeCode";
        public const string PERIODREPORTFROMPM = "periodReportFromPM";
        public const string DATAFORDAILYREPORTS = "dataForDailyReports";
        public const string CANCELEDRECEIPTS = "canceledReceipts";
        public const string CANCELEDINVOICES = "canceledInvoices";
        public const string CANCELEDRECEIPTSSUM = "canceledReceiptsSum";
        public const string CANCELEDINVOICESSUM = "canceledInvoicesSum";
        /// <summary>
        /// The word order is reversed: SUMVAT holds "VATSum". Values in this block also vary in
        /// case, for example "SaleDot" and "PTU" start with capitals while "chargeSum" does not.
        /// </summary>
        public const string SUMVAT = "VATSum";
        public const string SALEDOT = "SaleDot";
        public const string PTU = "PTU";
        /// <summary>
        /// The value is spelled "SummatyButton". It is distinct from SUMMARY's "Summary", and
        /// neither is a prefix of the other.
        /// </summary>
        public const string SUMMARYBUTTON = "SummatyButton";
        public const string SUMMARY = "Summary";
        public const string SUMMARYNAME = "SummaryName";
        public const string SUMMARYVALUE = "SummaryValue";
        public const string FREEPTU = "FreePTU";
        public const string RESERVEPTU = "reservePTU";
        /// <summary>
        /// FROM and TO hold capitalised "From" and "To". They are different strings from the
        /// "filterOptionsFrom"/"filterOptionsTo" and "periodGroupFrom"/"periodGroupTo" values
        /// declared earlier.
        /// </summary>
        public const string FROM = "From";
        public const string TO = "To";
        public const string AMOUNT = "Amount";
        public const string NUMBEROFRECEIPTS = "numberOfReceipts";
        public const string NUMBEROFCANCELEDRECEIPTS = "numberOfCanceledReceipts";
        public const string NUMBEROFINVOICES = "numberOfInvoices";
        public const string NUMBEROFCANCELEDINVOICES = "numberOfCanceledInvoices";
        public const string VALUEOFCANCELEDRECEIPTS = "valueOfCanceledReceipts";
        public const string VALUEOFCANCELEDINVOICES = "valueOfCanceledInvoices";
        public const string PTUSUM = "PTUSum";
        public const string PTUVALUE = "PTUValue";
        public const string CHARGESUM = "chargeSum";
        public const string COPIEDTOCLIPBOARD = "copiedToClipboard";

        public const string PRINTERACCEPTEDORDER = "printerAcceptedOrder";
        public const string PRINTFROMCOPY = "printFromCopy";
        public const string PRINTFILTER = "printFilter";
        /// <summary>
        /// The name says REPORTS, but the value has the singular "printFromDailyReportDates".
        /// PRINTFROMDAILYREPORTNUMBERS below holds "printFromDailyReportNumbers".
        /// </summary>
        public const string PRINTFROMDAILYREPORTSDATES = "printFromDailyReportDates";
        public const string PRINTFROMDAILYREPORTNUMBERS = "printFromDailyReportNumbers";
        public const string PRINTLASTRECEIPT = "printLastReceipt";
        public const string PRINTLASTINVOICE = "printLastInvoice";
        public const string PRINTDAILYREPORTS = "printDailyReports";
        public const string PRINTNONFISCAL = "printFiscal";
        public const string PRINTFISCAL = "printNonFiscal";
        public const string PRINTCANCELEDRECEIPTS = "printCanceledReceipts";
        /// <summary>
        /// The name has an extra F, PRINTFCANCELEDINVOICES, but the value is
        /// "printCanceledInvoices", parallel to "printCanceledReceipts".
        /// </summary>
        public const string PRINTFCANCELEDINVOICES = "printCanceledInvoices";
        public const string PRINTRECEIPTSFROMRANGE = "printReceiptsFromRange";
        public const string PRINTINVOICESFROMRANGE = "printInvoicesFromRange";
        public const string PRINTPRINTOUTSFROMRANGE = "printPrintoutsFromRange";

        /// <summary>
        /// Compared with INFOUNIQUENUMBER, only the trailing underscore is added to the name, while
        /// the value gains a whole word: "infoUniqueNumberInfo".
        /// </summary>
        public const string INFOUNIQUENUMBER_ = "infoUniqueNumberInfo";
        /// <summary>
        /// Name and value differ: INFOSERIALNUMBER holds "infoFactoryNUmber", with upper-case N and
        /// U.
        /// </summary>
        public const string INFOSERIALNUMBER = "infoFactoryNUmber";
        public const string INFOMACADDRESS = "infoMacAddress";
        public const string MEMCONVMISSING = "memconvMissing";
        /// <summary>
        /// Name and value differ: PROTECTEDREPORTPERIODICREPORT holds "protectedMemoryReport".
        /// PROTECTEDMEMORYREPORT further down holds the longer "protectedMemoryReportMenu", so this
        /// value is a prefix of that one.
        /// </summary>
        public const string PROTECTEDREPORTPERIODICREPORT = "protectedMemoryReport";
        public const string CANCELED_FEM = "canceled_fem";
        public const string FIRSTINVOICE = "firstInvoice";
        public const string LASTINVOICE = "lastInvoice";
        public const string CANCELEDINVOICESINDAY = "canceledInvoicesInDay";
        public const string TOOLBUTTONPRINTNIPCOPYTIP = "toolButtonPrintNIPCopyTip";
        public const string AVAILABLEONLYFORPRINTERS = "availableOnlyForPrinters";
        public const string NIPNABYWCY = "NIPNabywcy";
        public const string COPY = "copy";
        public const string CONTAININGTEXT = "containingText";
        public const string CONTAININGTEXT_AND = "containingTextAND";
        public const string CONTAININGTEXT_OR = "containingTextOR";
        /// <summary>
        /// The name ends in CONDITIONGROUP, but the value stops at "containingTextCondition". The
        /// plain CONTAININGTEXT value, "containingText", is a prefix of all four containingText
        /// values.
        /// </summary>
        public const string CONTAININGTEXTCONDITIONGROUP = "containingTextCondition";
        public const string CONDITION = "condition";
        public const string TEXTS = "texts";
        public const string PAYMENTSLINES = "paymentsLines";
        public const string PAYMENTSLINESTIP = "paymentsLinesTip";
        public const string TIME = "time";
        public const string ALL = "all";
        public const string TEXT_FILTER = "textFilter";
        public const string PRINTOUTS = "printouts";
        public const string TOTALDAYSUM = "totalDaySum";
        public const string LAST = "last";
        public const string FILTEREDDATANOTFOUND = "filteredDataNotFound";
        public const string ADVANCESETTLEMENT = "advanceSettlement";
        public const string ADVANCESETTLEMENTTIP = "advanceSettlementTip";
        public const string DAMAGEDRECORDSOCCURED = "damagedRecordsOccured";
        /// <summary>
        /// The value spells "Advance", "showOnlyAdvancePositions", and the next line holds
        /// "showAdvancePositionsInFilter".
        /// </summary>
        public const string SHOWONLYADANCEPOSITIONS = "showOnlyAdvancePositions";
        public const string SHOWADANCEPOSITIONSFILTER = "showAdvancePositionsInFilter";
        /// <summary>
        /// "fiscalReportPeriodicReport" is a prefix of the next two values, which add "Report" and
        /// "Stats". Only whole-string comparison separates the three.
        /// </summary>
        public const string FISCALREPORTPERIODICREPORT = "fiscalReportPeriodicReport";
        public const string FISCALREPORTPERIODICREPORTREPORT = "fiscalReportPeriodicReportReport";
        public const string FISCALREPORTPERIODICREPORTSTATS = "fiscalReportPeriodicReportStats";
        public const string FISCALMEMORYSTATS = "fiscalMemoryStats";
        public const string FISCALREPORTPERIODICGENERATE = "fiscalReportPeriodicGenerate";
        public const string CHARTSUM = "chartSum";
        public const string EXPORTTODATXML = "exportToDatXml";
        /// <summary>
        /// The value adds "Xml", "exportToDatXmlIncrementally", while the next six EXPORTTODATXML
        /// names drop it in their values: "exportToDatOutputPath", "exportToDatFMFile",
        /// "exportToDatPMFile", "exportToDatRunButton" and the two not-exists values.
        /// </summary>
        public const string EXPORTTODATINCREMENTALLY = "exportToDatXmlIncrementally";
        public const string EXPORTTODATXMLOUTPUTPATH = "exportToDatOutputPath";
        public const string EXPORTTODATXMLFMFILE = "exportToDatFMFile";
        public const string EXPORTTODATXMLPMFILE = "exportToDatPMFile";
        public const string EXPORTTODATXMLRUNBUTTON = "exportToDatRunButton";
        public const string EXPORTTODATXMLPMFILENOTEXISTS = "exportToDatPMFileNotExists";
        public const string EXPORTTODATXMLFMFILENOTEXISTS = "exportToDatFMFileNotExists";
        public const string FISCALIZATIONDATE = "fiscalizationDate";
        /// <summary>
        /// Both US values keep upper-case "US" at the start: "USregistrationNumber" (lower-case r)
        /// and, further down, "USHeadCode" (capital H).
        /// </summary>
        public const string USREGISTRATIONNUMBER = "USregistrationNumber";
        public const string FISCALIZATIONNIP = "fiscalizationNIP";
        public const string DEVICENAME = "deviceName";
        public const string VATRATES = "vatRates";
        public const string PROGRAMVERSION = "programVersion";
        public const string USHEADCODE = "USHeadCode";
        public const string SERVICEMANNAME = "servicemanName";
        public const string SERVICEMANNUMBER = "servicemanNumber";
        public const string SERVICENIP = "serviceNIP";
        public const string HEADERLINENUMBER = "headerLineNumber";
        public const string INSTALLATIONPLACE = "installationPlace";
        public const string ENTER = "enter";
        public const string EXIT = "exit";
        public const string NOAVAILABLEDATA = "noAvailableData";
        /// <summary>
        /// The change-list values are PascalCase and end in "List": "MaintenceList",
        /// "RamClearList", "DatabaseClearList", "VatChangeList", "CurrencyChangeList",
        /// "HeaderChangeList", "ServiceModeList" and "CertificateChangeList". MAINTENANCES holds
        /// "MaintenceList", with letters its name does not have in that order.
        /// </summary>
        public const string MAINTENANCES = "MaintenceList";
        public const string RAMCLEARS = "RamClearList";
        public const string DATABASECLEARS = "DatabaseClearList";
        public const string VATRATESCHANGES = "VatChangeList";
        public const string CURENCYCHANGES = "CurrencyChangeList";
        public const string HEADERCHANGES = "HeaderChangeList";
        public const string SERVICEMODE = "ServiceModeList";
        public const string CERTIFICATECHANGES = "CertificateChangeList";
        
        /// <summary>
        /// The value contains "ToFile", "grossSumWantToSaveToFileQuestion", which the name leaves
        /// out.
        /// </summary>
        public const string GROSSSUMWANTTOSAVEQUESTION = "grossSumWantToSaveToFileQuestion";
        public const string BACKLIGHTOBJECTS = "backlightObjects";
        public const string NIPRECEIPTSEXPORTALL = "NIPReceiptsExportAll";
        public const string NIPRECEIPTSEXPORTDAYBYDAY = "NIPReceiptsExportDayByDay";
        /// <summary>
        /// The word order is reversed: NIPCLIENT holds "clientNIP", so it does not share the "NIP"
        /// prefix of NIPRECEIPTSEXPORTALL and NIPRECEIPTSEXPORTDAYBYDAY just above.
        /// </summary>
        public const string NIPCLIENT = "clientNIP";
        public const string NOFM = "noFM";
        public const string NOPM = "noPM";
        public const string CANCELEDITEMSALL = "canceledItemsAll";
        public const string CANCELEDITEMSDAYBYDAY = "canceledItemsDayByDay";
        public const string CANCELEDITEMSDAY = "canceledItemsDay";
        public const string CANCELEDITEMSALLTIP = "canceledItemsAllTip";
        public const string CANCELEDITEMSDAYBYDAYTIP = "canceledItemsDayByDayTip";
        public const string CANCELEDITEMSDAYTIP = "canceledItemsDayTip";
        public const string NOPAYMENT = "noPayment";
        public const string PAYMENTSSUM = "paymentsSum";
        public const string GRADIENT = "gradient";
        public const string BORDERCOLOR = "borderColor";
        public const string LABELFONT = "labelFont";
        public const string LABELFONTBACKCOLOR = "labelFontBackColor";
        public const string BACKCOLOR = "backColor";
        /// <summary>
        /// Name and value differ: AREABACKCOLOR holds "chartbackColor", with lower-case "back".
        /// BACKCOLOR on the line above holds "backColor", the tail of this value.
        /// </summary>
        public const string AREABACKCOLOR = "chartbackColor";
        /// <summary>
        /// The order is reversed again: PAYMENTSSUMDAY holds "dayPaymentSum", in the singular,
        /// while PAYMENTSSUM holds "paymentsSum".
        /// </summary>
        public const string PAYMENTSSUMDAY = "dayPaymentSum";
        public const string VIRTUALREGISTERDATA = "virtualRegisterData";
        public const string DATATYPEECR = "dataTypeECR";
        public const string DATATYPEVR = "dataTypeVR";
        /// <summary>
        /// The value starts with lower-case "choosedataType" and does not share the "dataType"
        /// prefix of DATATYPEECR and DATATYPEVR above it.
        /// </summary>
        public const string DATATYPECHOOSE = "choosedataType";
        public const string PRINTTEXT = "printText";
        public const string SCHEDULERLIST = "schedulerList";
        /// <summary>
        /// The value drops "Header": GRAPHICSHEADERLIST holds "graphicsList".
        /// </summary>
        public const string GRAPHICSHEADERLIST = "graphicsList";
        public const string PROTECTEDMEMORYREPORT = "protectedMemoryReportMenu";
        public const string PROTECTEDMEMORYSTATS = "protectedMemoryStats";
        public const string UPDATEAVAILABLEDATE = "updateAvailableDateLabel";
        /// <summary>
        /// The UPDATE_ constants do not use dots or underscores in their values. They hold
        /// "updateNow", "updateNowAndTurnOnAutomaticUpdates", "notNow" and "skipThisVersion", and
        /// the last two lack the "update" prefix entirely.
        /// </summary>
        public const string UPDATE_NOW = "updateNow";
        public const string UPDATE_NOW_AND_TURN_ON = "updateNowAndTurnOnAutomaticUpdates";
        public const string UPDATE_NOTNOW = "notNow";
        public const string UPDATE_SKIP = "skipThisVersion";
        public const string UPDATEAUTOMATICALLY = "updateAutomatically";
        /// <summary>
        /// Name and value differ: UPDATEDOWNLOADEDRESTARTQUESTION holds "updateFinishedRestart".
        /// </summary>
        public const string UPDATEDOWNLOADEDRESTARTQUESTION = "updateFinishedRestart";
        public const string AUTOMATICDOWNLOADALREADYINPROGRESS = "automaticDownloadAlreadyInprogress";
        public const string REGISTRATIONNUMBER = "registrationNumber";
        public const string SAVEONLYNONEMPTYDAYS = "saveOnlyNonemptyDays";
        /// <summary>
        /// The value is spelled "saveOnlnyNonEmptyPackagesdays", with lower-case "days". It is not
        /// the value of SAVEONLYNONEMPTYDAYS, "saveOnlyNonemptyDays", with an extra word, and the
        /// two also differ in the casing of "Nonempty".
        /// </summary>
        public const string SAVEONLYNONEMPTYPACKAGESDAYS = "saveOnlnyNonEmptyPackagesdays";
        public const string CONVERTSIMPLETEXT = "convertToSimpleText";
        /// <summary>
        /// The last five values are not camelCase renderings of their names: "rabat", "opust",
        /// "anulwaonie_rabatu", "Kasjer_nazwa" and "splitPerMonths". Two contain underscores and
        /// one starts with a capital. Whatever code receives them gets these exact strings,
        /// regardless of the English names.
        /// </summary>
        public const string DISCOUNT = "rabat";
        public const string DISCOUNT_NEW = "opust";
        public const string DISCOUNT_CANCEL = "anulwaonie_rabatu";
        public const string CASHIER = "Kasjer_nazwa";
        public const string SPLITERMONTHS = "splitPerMonths";

    }
}
