using System;
using System.Collections.Generic;

using static Pelretro.Messaging.MessagingTypes;
using static Pelretro.ScanTools.Resources;
using Resources = Pelretro.ScanTools.Resources;
using static Pelretro.DBConnect.DLLResources;


namespace Pelretro.ScanTools
{
    public partial class SystemXml: ISerializeXml<Object>
    {
        #region Konstruktor

        public SystemXml()
        {
            #region ScanToolsDb91

            Database scanToolsDb91 = new Database();

            scanToolsDb91.Name = "SCANTOOLS.fdb";
            scanToolsDb91.Version = new Version(9, 1, 0, 0);
            scanToolsDb91.Type = DatabaseType.Firebird;

            // Tabellen

            List<TableDescription> tables = new List<TableDescription>();

            //Tabelle CONTROL
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "CONTROL" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "formid", Type = "varchar", Length = 20, NotNull = true },
                    new FieldDescription() { Name = "text", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exportflag", Type = "integer" },
                    new FieldDescription() { Name = "module", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "rules", Type = "varchar", Length = 64 },
                    new FieldDescription() { Name = "request", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "labelleft", Type = "integer" },
                    new FieldDescription() { Name = "labeltop", Type = "integer" },
                    new FieldDescription() { Name = "labelright", Type = "integer" },
                    new FieldDescription() { Name = "labelbottom", Type = "integer" },
                    new FieldDescription() { Name = "cuttop", Type = "integer" },
                    new FieldDescription() { Name = "cutbottom", Type = "integer" },
                    new FieldDescription() { Name = "posmultitiff", Type = "integer" },
                    new FieldDescription() { Name = "exportmodule", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "exportinifile", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "moduleserver", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "rulesserver", Type = "varchar", Length = 32 },
                },
                PrimaryKey = "formid"
            });

            //Tabelle SCAN, KOPIESCAN
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() 
                    { 
                        "SCAN", 
                        "KOPIESCAN" 
                    },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "scannerid", Type = "integer" },
                    new FieldDescription() { Name = "datum", Type = "date" },
                    new FieldDescription() { Name = "zeit", Type = "time" },
                    new FieldDescription() { Name = "stapel", Type = "integer" },
                    new FieldDescription() { Name = "stapelbarcode", Type = "varchar", Length = 15 },
                    new FieldDescription() { Name = "positionstapel", Type = "integer" },
                    new FieldDescription() { Name = "lfdnr", Type = "integer" },
                    new FieldDescription() { Name = "barcode", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "dfue", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "lg", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "beleg", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "bild", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "sign", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "fields", Type = "integer" },
                    new FieldDescription() { Name = "fieldsexport", Type = "integer" },
                    new FieldDescription() { Name = "exportpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exporttiffpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "pdf417", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "exportmark", Type = "integer" },
                    new FieldDescription() { Name = "serno", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "kuerzel", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "colorimage", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "ocrid", Type = "integer" },
                    new FieldDescription() { Name = "exportmodul", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "multiform", Type = "integer" },
                    new FieldDescription() { Name = "freeforocr", Type = "integer" },
                    new FieldDescription() { Name = "lastform", Type = "integer" },
                    new FieldDescription() { Name = "einsender", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "priority", Type = "integer" },
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "scannerid", Fields = "scannerid" },
                    new IndexDescription() { Name = "datetime", Fields = "datum,zeit" },
                }
            });

            //Tabelle VERIFY, KOPIEVERIFY, SUPPORTVERIFY
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() 
                    { 
                        "VERIFY", 
                        "KOPIEVERIFY", 
                        "SUPPORTVERIFY" 
                    },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "nr", Type = "integer" },
                    new FieldDescription() { Name = "scannerid", Type = "integer" },
                    new FieldDescription() { Name = "datum", Type = "date" },
                    new FieldDescription() { Name = "zeit", Type = "time" },
                    new FieldDescription() { Name = "stapel", Type = "integer" },
                    new FieldDescription() { Name = "stapelbarcode", Type = "varchar", Length = 15 },
                    new FieldDescription() { Name = "positionstapel", Type = "integer" },
                    new FieldDescription() { Name = "lfdnr", Type = "integer" },
                    new FieldDescription() { Name = "firstbarcode", Type = "varchar", Length = 15 },
                    new FieldDescription() { Name = "barcode", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "beleg", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "belegid", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "kuerzel", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "flag", Type = "integer" },
                    new FieldDescription() { Name = "tiffexportflag", Type = "integer" },
                    new FieldDescription() { Name = "priority", Type = "integer" },
                    new FieldDescription() { Name = "errorcode", Type = "integer" },
                    new FieldDescription() { Name = "dfue", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "lg", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "scheindatum", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "auftragsnr", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "kundennr", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "owner", Type = "varchar", Length = 25 },
                    new FieldDescription() { Name = "collectionmode", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "sign", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "info", Type = "varchar", Length = 1200 },
                    new FieldDescription() { Name = "importtime", Type = "time" },
                    new FieldDescription() { Name = "exportpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exporttiffpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exportmodul", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "ocr", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "bg", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "bglg", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "markleftx", Type = "integer" },
                    new FieldDescription() { Name = "marklefty", Type = "integer" },
                    new FieldDescription() { Name = "serno", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "orders", Type = "integer" },
                    new FieldDescription() { Name = "bild", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "colorimage", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "superposedimage", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "multiform", Type = "integer" },
                    new FieldDescription() { Name = "forms", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "stackfree", Type = "integer" },
                    new FieldDescription() { Name = "formfree", Type = "integer" },
                    new FieldDescription() { Name = "shortinfo", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "exportfile", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "einsender", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "gruppe", Type = "integer" },
                    new FieldDescription() { Name = "writetiff", Type = "integer" },
                    new FieldDescription() { Name = "exportid", Type = "integer" },
                },
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "scannerid", Fields = "scannerid" },
                    new IndexDescription() { Name = "datetime", Fields = "datum,zeit" },
                    new IndexDescription() { Name = "owner", Fields = "owner" },
                    new IndexDescription() { Name = "sign", Fields = "sign" },
                    new IndexDescription() { Name = "stack", Fields = "stapel,stapelbarcode" },
                }
            });

            //Tabelle EXPORT, KOPIEEXPORT
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() 
                    { 
                        "EXPORT", 
                        "KOPIEEXPORT"
                    },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "nr", Type = "integer" },
                    new FieldDescription() { Name = "scannerid", Type = "integer" },
                    new FieldDescription() { Name = "datum", Type = "date" },
                    new FieldDescription() { Name = "zeit", Type = "time" },
                    new FieldDescription() { Name = "stapel", Type = "integer" },
                    new FieldDescription() { Name = "stapelbarcode", Type = "varchar", Length = 15 },
                    new FieldDescription() { Name = "positionstapel", Type = "integer" },
                    new FieldDescription() { Name = "lfdnr", Type = "integer" },
                    new FieldDescription() { Name = "firstbarcode", Type = "varchar", Length = 15 },
                    new FieldDescription() { Name = "barcode", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "beleg", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "belegid", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "kuerzel", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "flag", Type = "integer" },
                    new FieldDescription() { Name = "tiffexportflag", Type = "integer" },
                    new FieldDescription() { Name = "priority", Type = "integer" },
                    new FieldDescription() { Name = "errorcode", Type = "integer" },
                    new FieldDescription() { Name = "dfue", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "lg", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "scheindatum", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "auftragsnr", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "kundennr", Type = "varchar", Length = 12 },
                    new FieldDescription() { Name = "owner", Type = "varchar", Length = 25 },
                    new FieldDescription() { Name = "collectionmode", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "sign", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "info", Type = "varchar", Length = 1200 },
                    new FieldDescription() { Name = "importtime", Type = "time" },
                    new FieldDescription() { Name = "exportpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exporttiffpfad", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "exportmodul", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "ocr", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "bg", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "bglg", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "markleftx", Type = "integer" },
                    new FieldDescription() { Name = "marklefty", Type = "integer" },
                    new FieldDescription() { Name = "serno", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "orders", Type = "integer" },
                    new FieldDescription() { Name = "bild", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "colorimage", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "superposedimage", Type = "blob", SubType = 0, Length = 80 },
                    new FieldDescription() { Name = "multiform", Type = "integer" },
                    new FieldDescription() { Name = "forms", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "stackfree", Type = "integer" },
                    new FieldDescription() { Name = "formfree", Type = "integer" },
                    new FieldDescription() { Name = "shortinfo", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "exportfile", Type = "blob", SubType = 1, Length = 80 },
                    new FieldDescription() { Name = "einsender", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "gruppe", Type = "integer" },
                    new FieldDescription() { Name = "writetiff", Type = "integer" },
                    new FieldDescription() { Name = "exportid", Type = "integer", NotNull = true },
                },
                PrimaryKey = "exportid",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "scannerid", Fields = "scannerid" },
                    new IndexDescription() { Name = "datetime", Fields = "datum,zeit" },
                    new IndexDescription() { Name = "owner", Fields = "owner" },
                    new IndexDescription() { Name = "sign", Fields = "sign" },
                    new IndexDescription() { Name = "stack", Fields = "stapel,stapelbarcode" },
                }
            });

            //Tabelle USERS
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "USERS" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "symbol", Type = "varchar", Length = 6, NotNull = true },
                    new FieldDescription() { Name = "name", Type = "varchar", Length = 30 },
                    new FieldDescription() { Name = "password", Type = "varchar", Length = 30 },
                    new FieldDescription() { Name = "legitimation", Type = "integer" },
                    new FieldDescription() { Name = "authority", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "creationdate", Type = "date" },
                },
                PrimaryKey = "symbol"
            });

            //Tabelle LOCK
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "LOCK" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "zeit", Type = "time" },
                    new FieldDescription() { Name = "attachment_address", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "attachment_process", Type = "varchar", Length = 255 },
                },
                PrimaryKey = "id"
            });

            //TabelleLOCKBARCODE
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "LOCKBARCODE" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "barcode", Type = "varchar", Length = 15, NotNull = true },
                    new FieldDescription() { Name = "zeit", Type = "time" },
                    new FieldDescription() { Name = "attachment_address", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "attachment_process", Type = "varchar", Length = 255 },
                },
                PrimaryKey = "barcode"
            });

            //TabelleCHECKBARCODE
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "CHECKBARCODE" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "barcode", Type = "varchar", Length = 15, NotNull = true },
                    new FieldDescription() { Name = "datum", Type = "date" },
                    new FieldDescription() { Name = "uhrzeit", Type = "time" },
                    new FieldDescription() { Name = "job", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "gruppe", Type = "varchar", Length = 32 },
                },
                PrimaryKey = "barcode"
            });

            //TabelleFORMVERSIONCHECK
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "FORMVERSIONCHECK" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "dateandtime", Type = "timestamp", Length = 15, NotNull = true },
                    new FieldDescription() { Name = "formid", Type = "varchar", Length = 20, NotNull = true },
                    new FieldDescription() { Name = "orderbc", Type = "varchar", Length = 20, NotNull = true },
                },
                PrimaryKey = "orderbc" + "," + "formid"
            });

            //TabelleCounter
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "COUNTER" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "sql", Type = "blob", SubType = 1, Length = 80, NotNull = true },
                    new FieldDescription() { Name = "number", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "executiontime", Type = "decimal", Length = 9, Scale = 0 },
                },
                PrimaryKey = "id"
            });

            //TabelleCounter_Ident
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "COUNTER_IDENT" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription { Name = "id_counter", Type = "integer", NotNull = true },
                    new FieldDescription { Name = "ident", Type = "varchar", Length = 50, CharacterSet = "iso8859_1", NotNull = true },
                    new FieldDescription { Name = "mode", Type = "varchar", Length = 20, CharacterSet = "iso8859_1", NotNull = true },
                    new FieldDescription { Name = "modename", Type = "varchar", Length = 30 },
                    new FieldDescription { Name = "lastaccess", Type = "date", NotNull = true },
                },
                PrimaryKey = "id",
                ForeignKeys = new List<ForeignKeyDescription>()
                {
                    new ForeignKeyDescription()
                    {
                        Name = "fkcounterid", 
                        Table = "counter_ident",
                        TableField = "id_counter",
                        TargetTable = "counter",
                        TargetField = "id",
                        DeletionRule = "cascade"
                    }
                }
            });

            //Tabelle VERSION
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "VERSION" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "moduleid", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "modulename", Type = "varchar", Length = 25, NotNull = true },
                    new FieldDescription() { Name = "applicationid", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "version", Type = "varchar", Length = 15, NotNull = true },
                    new FieldDescription() { Name = "lastmodification", Type = "timestamp", NotNull = true },
                },
                PrimaryKey = "id"
            });

            // Tabelle TUBES
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "TUBES" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "bigint", NotNull = true },
                    new FieldDescription() { Name = "barcode", Type = "varchar", Length = 16, NotNull = true },
                    new FieldDescription() { Name = "externalbc", Type = "varchar", Length = 16 },
                    new FieldDescription() { Name = "hasorder", Type = "integer", DefaultValue = "0" },
                    new FieldDescription() { Name = "sampletype", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "analysistag", Type = "varchar", Length = 24 },
                    new FieldDescription() { Name = "sampleindex", Type = "varchar", Length = 2 },
                    new FieldDescription() { Name = "sampleindexlis", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "samplename", Type = "varchar", Length = 36 },
                    new FieldDescription() { Name = "samplespecifics", Type = "blob", SubType = 1, Length = 128 },
                    new FieldDescription() { Name = "sampletrigger", Type = "varchar", Length = 24 },
                    new FieldDescription() { Name = "samplecount", Type = "integer", DefaultValue = "0", NotNull = true },
                    new FieldDescription() { Name = "collectionamount", Type = "varchar", Length = 4 },
                    new FieldDescription() { Name = "collectiontime", Type = "varchar", Length = 4 },
                    new FieldDescription() { Name = "collectionunit", Type = "varchar", Length = 4 },
                    new FieldDescription() { Name = "username", Type = "varchar", Length = 24 },
                    new FieldDescription() { Name = "computername", Type = "varchar", Length = 32 },
                    new FieldDescription() { Name = "jobgroup", Type = "varchar", Length = 16 },
                    new FieldDescription() { Name = "job", Type = "varchar", Length = 16 },
                    new FieldDescription() { Name = "targetbin", Type = "varchar", Length = 2 },
                    new FieldDescription() { Name = "exported", Type = "timestamp" },
                    new FieldDescription() { Name = "sender", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "department", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "reception", Type = "timestamp", DefaultValue = "now"},
                    new FieldDescription() { Name = "modification", Type = "timestamp" }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "barcode", Fields = "barcode" },
                    new IndexDescription() { Name = "reception", Fields = "reception" },
                    new IndexDescription() { Name = "exported", Fields = "exported" },
                    new IndexDescription() { Name = "sampleindex", Fields = "sampleindex" },
                    new IndexDescription() { Name = "sampletype", Fields = "sampletype" }
                }
            });

            //Tabelle ORDERGROUP
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "ORDERGROUP" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "bigint", NotNull = true },
                    new FieldDescription() { Name = "barcode", Type = "varchar", Length = 16, NotNull = true },
                    new FieldDescription() { Name = "analysiscode", Type = "varchar", Length = 8, NotNull = true },
                    new FieldDescription() { Name = "sampletype", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "ordergroup", Type = "integer", DefaultValue = "0" },
                    new FieldDescription() { Name = "modification", Type = "timestamp" },
                    new FieldDescription() { Name = "reception", Type = "timestamp", DefaultValue = "now" }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "barcode", Fields = "barcode" + "," + "sampletype" }
                }
            });

            //Tabelle RACKS
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "RACKS" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "bigint", NotNull = true },
                    new FieldDescription() { Name = "tubeid", Type = "bigint", NotNull = true },
                    new FieldDescription() { Name = "sortrule", Type = "varchar", Length = 4 },
                    new FieldDescription() { Name = "carrierid", Type = "varchar", Length = 50 },
                    new FieldDescription() { Name = "targetname", Type = "varchar", Length = 50 },
                    new FieldDescription() { Name = "targetposition", Type = "integer" },
                    new FieldDescription() { Name = "systemname", Type = "varchar", Length = 50 },
                    new FieldDescription() { Name = "reception", Type = "timestamp", DefaultValue = "now" },
                    new FieldDescription() { Name = "modification", Type = "timestamp", DefaultValue = "now" }
                },
                PrimaryKey = "id",
                ForeignKeys = new List<ForeignKeyDescription>()
                {
                    new ForeignKeyDescription()
                    {
                        Name = "fktubeid",
                        Table = "racks",
                        TableField = "tubeid",
                        TargetTable = "tubes",
                        TargetField = "id",
                        DeletionRule = "cascade",
                        UpdateRule = "cascade"
                    }
                }
            });

            // Tabelle STACKMONITOR
            tables.Add(
            new TableDescription()
            {
                Names = new List<string>() { "STACKMONITOR" },
                Fields = new List<FieldDescription>()
                {
                       new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                       new FieldDescription() { Name = "scannerid", Type = "integer", NotNull = true },
                       new FieldDescription() { Name = "datum", Type = "date" },
                       new FieldDescription() { Name = "zeit", Type = "time" },
                       new FieldDescription() { Name = "stapel", Type = "integer", NotNull = true },
                       new FieldDescription() { Name = "stapelbarcode", Type = "varchar", Length = 12 },
                       new FieldDescription() { Name = "sign", Type = "varchar", Length = 20 },
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "stapel",
                        Fields = "stapel" + ", " + "scannerid",
                    }
                }
            });

            scanToolsDb91.Tables = tables;

            //UDF
            List<UDFDescription> udfs = new List<UDFDescription>();
            udfs.Add(new UDFDescription() { Name = "MFFIRSTUPPER", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFFIRSTUPPER });
            udfs.Add(new UDFDescription() { Name = "MFLOWERCASE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFLOWERCASE });
            udfs.Add(new UDFDescription() { Name = "MFUPPERCASE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFUPPERCASE });
            udfs.Add(new UDFDescription() { Name = "MFSTRINGREPLACE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFSTRINGREPLACE });
            udfs.Add(new UDFDescription() { Name = "GETFORMATEDPROGRAMLIST", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFGETFORMATEDPROGRAMLIST });
            udfs.Add(new UDFDescription() { Name = "SUBSTR", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_IBSUBSTR });
            scanToolsDb91.UDFs = udfs;

            // Generatoren
            List<GeneratorDescription> generators = new List<GeneratorDescription>();
            generators.Add(new GeneratorDescription() { Name = "gen_scan", Table = "scan", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_export", Table = "export", Field = "exportid" });
            generators.Add(new GeneratorDescription() { Name = "gen_counter", Table = "counter", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_counter_ident", Table = "counter_ident", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_tubes", Table = "tubes", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_ordergroup", Table = "ordergroup", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_stackmonitor", Table = "stackmonitor", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_version", Table = "version", Field = "id" });
            generators.Add(new GeneratorDescription() { Name = "gen_racks", Table = "racks", Field = "id" });
            scanToolsDb91.Generators = generators;

            //Trigger
            List<TriggerDescription> trigger = new List<TriggerDescription>();
            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_scan",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "scan",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_SCAN
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_export",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "export",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_EXPORT
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_counter",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "counter",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_COUNTER
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_counter_ident",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "counter_ident",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_COUNTER_IDENT
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_time",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "lock",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_TIME
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_time_barcode",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "lockbarcode",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_TIME_BARCODE
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "insert_scan",
                Active = false,
                Position = TriggerDescription.TrigggerPosition.After,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "scan",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_INSERT_SCAN
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "update_scan",
                Active = false,
                Position = TriggerDescription.TrigggerPosition.After,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "scan",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_UPDATE_SCAN
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_tubes",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "tubes",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_TUBES
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_samplecount_tubes",
                Active = false,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "tubes",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_SAMPLECOUNT_TUBES
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_tubes_exported",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "tubes",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_TUBES_EXPORTED
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_ordergroup",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "ordergroup",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_ORDERGROUP
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_modification_ordergroup",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "ordergroup",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_MODIFICATION_ORDERGROUP
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_stackmonitor",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "stackmonitor",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_STACKMONITOR
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "scan_stackmonitor",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.After,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "stackmonitor",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SCAN_STACKMONITOR
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_version",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "version",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_VERSION
            });

            trigger.Add(new TriggerDescription()
            {
                Name = "set_id_racks",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "racks",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_RACKS
            });

            scanToolsDb91.Trigger = trigger;

            //Prozeduren
            List<ProcedureDescription> procedures = new List<ProcedureDescription>();
            procedures.Add(new ProcedureDescription() { Name = "cleanup_counter", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_CLEANUP_COUNTER });
            procedures.Add(new ProcedureDescription() { Name = "add_counter", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_ADD_COUNTER });
            procedures.Add(new ProcedureDescription() { Name = "get_number", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_GET_NUMBER });
            procedures.Add(new ProcedureDescription() { Name = "is_barcode_locked", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_IS_BARCODE_LOCKED });
            procedures.Add(new ProcedureDescription() { Name = "refresh_all_counter", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_REFRESH_ALL_COUNTER });
            procedures.Add(new ProcedureDescription() { Name = "refresh_and_get_number", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_REFRESH_AND_GET_NUMBER });
            procedures.Add(new ProcedureDescription() { Name = "scan_to_kopiescan", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_SCAN_TO_KOPIESCAN });

            scanToolsDb91.Procedures = procedures;

            List<Module> modules = new List<Module>();
            modules.Add(new Module() { ModuleType = ModulTypes.SERVER, MajorVersion = 9, MinorVersion = 1 });
            modules.Add(new Module() { ModuleType = ModulTypes.INTERPRETER, MajorVersion = 8, MinorVersion = 4 });
            modules.Add(new Module() { ModuleType = ModulTypes.VERIFY, MajorVersion = 8, MinorVersion = 4 });
            modules.Add(new Module() { ModuleType = ModulTypes.ExportOld, MajorVersion = 8, MinorVersion = 4 });
            modules.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modules.Add(new Module() { ModuleType = ModulTypes.SAMPLEREGISTER, MajorVersion = 9, MinorVersion = 1 });
            modules.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modules.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modules.Add(new Module() { ModuleType = ModulTypes.ORDERTREATMENTSERVICE, MajorVersion = 9, MinorVersion = 1 });
            scanToolsDb91.Modules = modules;

            ScanToolsDb91 = scanToolsDb91;

            #endregion


            #region BaseDb91

            Database baseDb91 = new Database();

            baseDb91.Name = "BASE.fdb";
            baseDb91.Version = new Version(9, 1, 0, 0);
            baseDb91.Type = DatabaseType.Firebird;

            // Tabellen
            List<TableDescription> tablesBase = new List<TableDescription>();

            //Tabelle ANALYSIS
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "ANALYSIS" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "analysiscode", Type = "varchar", Length = 8, NotNull = true },
                    new FieldDescription() { Name = "analysisgroup", Type = "integer", DefaultValue = "0" },
                    new FieldDescription() { Name = "sampleid", Type = "integer" },
                    new FieldDescription() { Name = "samplecode", Type = "varchar", Length = 8 },
                    new FieldDescription() { Name = "analysisshortname", Type = "varchar", Length = 60 },
                    new FieldDescription() { Name = "analysisfullname", Type = "varchar", Length = 60 },
                    new FieldDescription() { Name = "sampleshortname", Type = "varchar", Length = 60 },
                    new FieldDescription() { Name = "samplefullname", Type = "varchar", Length = 60 },
                    new FieldDescription() { Name = "analysissample", Type = "varchar", Length = 17 },
                    new FieldDescription() { Name = "syncdate", Type = "timestamp" }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "analysiscode", Fields = "analysiscode" + "," + "samplecode" },
                    new IndexDescription() { Name = "analysisgroup", Fields = "analysiscode" + "," + "analysisgroup" }
                }
            });

            //Tabelle NACHNAME
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "NACHNAME" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "name", Type = "varchar", Length = 30, NotNull = true }
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "name",
                        Fields = "name",
                        ComputedBy = "mfuppercase(name)"
                    }
                }
            });

            //Tabelle NAMENSZUSATZ
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "NAMENSZUSATZ" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "zusatz", Type = "varchar", Length = 20, NotNull = true }
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "zusatz",
                        Fields = "zusatz",
                        ComputedBy = "mfuppercase(zusatz)"
                    }
                }
            });

            //Tabelle TITEL
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "TITEL" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "titel", Type = "varchar", Length = 30, NotNull = true }
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "titel", 
                        Fields = "titel", 
                        ComputedBy = "mfuppercase(titel)"
                    }
                }
            });

            //Tabelle VORNAME
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "VORNAME" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "vorname", Type = "varchar", Length = 20, NotNull = true },
                    new FieldDescription() { Name = "geschlecht", Type = "varchar", Length = 1 }
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "vorname",
                        Fields = "vorname", 
                        ComputedBy = "mfuppercase(vorname)"
                    }
                }
            });

            //Tabelle VORSATZWORT
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "VORSATZWORT" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "wort", Type = "varchar", Length = 20, NotNull = true }
                },
                PrimaryKey = "id",
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "wort", 
                        Fields = "wort", 
                        ComputedBy = "mfuppercase(wort)"
                    }
                }
            });

            //Tabelle KIK
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "KIK" }, 
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "kik", Type = "varchar", Length =  10 },
                    new FieldDescription() { Name = "kik_10", Type = "varchar", Length =  10 },
                    new FieldDescription() { Name = "vknr", Type ="varchar", Length =  5 },
                    new FieldDescription() { Name = "kasse", Type = "varchar", Length =  60 },
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "kik", Fields = "kik" },
                    new IndexDescription() { Name = "vknr", Fields = "vknr" }
                }
            });

            //Tabelle PLZ, UniqueIndex und Ort
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "PLZ" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "plz", Type = "varchar", Length = 5, NotNull = true },
                    new FieldDescription() { Name = "ort", Type = "varchar", Length = 40, NotNull = true },
                    new FieldDescription() { Name = "ort_upstr", Type = "varchar", Length = 40, NotNull = true }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "plz", Fields = "plz" },
                    new IndexDescription() { Name = "ort", Fields = "ort" }
                },
                UniqueIndices = new List<UniqueIndexDescription>()
                {
                    new UniqueIndexDescription()
                    {
                        Name = "ortupstr",
                        Fields = "plz" + "," + "ort_upstr",
                    }
                }
            });

            //Tabelle ICD
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "ICD" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "icd10key", Type = "varchar", Length = 10 },
                    new FieldDescription() { Name = "icd10text", Type = "varchar", Length = 280 }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "icdkey", Fields = "icd10key" }
                }
            });

            //Tabelle SDAV
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "SDAV" }, 
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "bsnr", Type = "varchar", Length = 9 },
                    new FieldDescription() { Name = "lanr", Type = "varchar", Length = 9 }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "bsnr", Fields = "bsnr" },
                    new IndexDescription() { Name = "lanr", Fields = "lanr" }
                }
            });

            //Tabelle STATUS
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "STATUS" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "status", Type = "varchar", Length = 5, NotNull = true }
                },
                PrimaryKey = "status"
            });

            //Tabelle Arzt
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "ARZT" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "arztnr", Type = "varchar", Length = 11 },
                    new FieldDescription() { Name = "kuerzel", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "oesystem", Type = "varchar", Length = 20 },
                    new FieldDescription() { Name = "name", Type = "varchar", Length = 40 },
                    new FieldDescription() { Name = "dfue", Type = "varchar", Length = 1 },
                    new FieldDescription() { Name = "plz", Type = "varchar", Length = 5 },
                    new FieldDescription() { Name = "ort", Type = "varchar", Length = 40 },
                    new FieldDescription() { Name = "strasse", Type = "varchar", Length = 60 },
                    new FieldDescription() { Name = "telefon", Type = "varchar", Length = 20 }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "arztnr", Fields = "arztnr" },
                    new IndexDescription() { Name = "kuerzel", Fields = "kuerzel" }
                }
            });

            //Tabelle Anforderungen
            tablesBase.Add(
            new TableDescription()
            {
                Names = new List<string>() { "ANFORDERUNGEN" },
                Fields = new List<FieldDescription>()
                {
                    new FieldDescription() { Name = "id", Type = "integer", NotNull = true },
                    new FieldDescription() { Name = "kuerzel", Type = "varchar", Length = 40 },
                    new FieldDescription() { Name = "text", Type = "varchar", Length = 255 },
                    new FieldDescription() { Name = "mat", Type = "varchar", Length = 12 }
                },
                PrimaryKey = "id",
                Indices = new List<IndexDescription>()
                {
                    new IndexDescription() { Name = "kuerzel", Fields = "kuerzel" }
                }
            });

            baseDb91.Tables = tablesBase;

            //UDF
            List<UDFDescription> udfsBase = new List<UDFDescription>();
            udfsBase.Add(new UDFDescription() { Name = "MFFIRSTUPPER", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFFIRSTUPPER });
            udfsBase.Add(new UDFDescription() { Name = "MFLOWERCASE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFLOWERCASE });
            udfsBase.Add(new UDFDescription() { Name = "MFUPPERCASE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFUPPERCASE });
            udfsBase.Add(new UDFDescription() { Name = "MFSTRINGREPLACE", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFSTRINGREPLACE });
            udfsBase.Add(new UDFDescription() { Name = "GETFORMATEDPROGRAMLIST", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_MFGETFORMATEDPROGRAMLIST });
            udfsBase.Add(new UDFDescription() { Name = "SUBSTR", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.UDF_IBSUBSTR });
            baseDb91.UDFs = udfsBase;

            // Generatoren
            List<GeneratorDescription> generatorsBase = new List<GeneratorDescription>();
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_analysis", Table = "analysis", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_nachname", Table = "nachname", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_namenszusatz", Table = "namenszusatz", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_titel", Table = "titel", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_vorname", Table = "vorname", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_vorsatzwort", Table = "vorsatzwort", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_kik", Table = "kik", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_plz", Table = "plz", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_icd", Table = "icd", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_sdav", Table = "sdav", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_arzt", Table = "arzt", Field = "id" });
            generatorsBase.Add(new GeneratorDescription() { Name = "gen_anforderungen", Table = "anforderungen", Field = "id" });
            baseDb91.Generators = generatorsBase;

            //Trigger
            List<TriggerDescription> triggerBase = new List<TriggerDescription>();
            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_analysis",
                Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "analysis",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_ANALYSIS
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_nachname", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "nachname",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_NACHNAME
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_namenszusatz", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "namenszusatz",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_NAMENSZUSATZ
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_titel", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "titel",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_TITEL
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_vorname", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "vorname",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_VORNAME
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_vorsatzwort", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "vorsatzwort",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_VORSATZWORT
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_kik", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "kik",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_KIK
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_plz", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "plz",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_PLZ
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_icd", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "icd",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_ICD
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_sdav", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "sdav",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_SDAV
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_arzt", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "arzt",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_ARZT
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_id_anforderungen", Active = true, Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert, Table = "anforderungen",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_ID_ANFORDERUNGEN
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "set_syncdate_analysis",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Insert,
                Table = "analysis",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_SET_SYNCDATE_ANALYSIS
            });

            triggerBase.Add(new TriggerDescription()
            {
                Name = "update_plz_upstr",
                Active = true,
                Position = TriggerDescription.TrigggerPosition.Before,
                Action = TriggerDescription.DatabaseAction.Update,
                Table = "plz",
                Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_UPDATE_PLZ
            });

            triggerBase.Add(new TriggerDescription()
                {
                    Name = "insert_plz_upstr",
                    Active = true,
                    Position = TriggerDescription.TrigggerPosition.Before,
                    Action = TriggerDescription.DatabaseAction.Insert,
                    Table = "plz",
                    Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.TRG_INSERT_PLZ
                });

            baseDb91.Trigger = triggerBase;

            //Prozeduren
            List<ProcedureDescription> proceduresBase = new List<ProcedureDescription>();
            proceduresBase.Add(new ProcedureDescription() { Name = "get31xx_01_02_04_00_20_10", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_GET31xx_01_02_04_00_20_10 });
            proceduresBase.Add(new ProcedureDescription() { Name = "get_3112_3113", Code = Pelretro.ScanTools.Databases.ScanToolsDescriptions.SPR_GET_3112_3113 });
            baseDb91.Procedures = proceduresBase;

            List<Module> modulesBase = new List<Module>();
            modulesBase.Add(new Module() { ModuleType = ModulTypes.SERVER, MajorVersion = 9, MinorVersion = 1 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.INTERPRETER, MajorVersion = 8, MinorVersion = 4 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.VERIFY, MajorVersion = 8, MinorVersion = 4 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.ExportOld, MajorVersion = 8, MinorVersion = 4 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.IMPORTSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9, MinorVersion = 1 });
            modulesBase.Add(new Module() { ModuleType = ModulTypes.ORDERTREATMENTSERVICE, MajorVersion = 9, MinorVersion = 1 });
            baseDb91.Modules = modulesBase;

            BaseDb91 = baseDb91;

            #endregion

            //Verzeichnis Forms
            DirectoryDescription forms = new DirectoryDescription();
			forms.DirectoryName = "forms";
			forms.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesForms = new List<Module>();
            modulesForms.Add(new Module() { ModuleType = ModulTypes.INTERPRETER });
            modulesForms.Add(new Module() { ModuleType = ModulTypes.VERIFY });
            modulesForms.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            modulesForms.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9 });
            modulesForms.Add(new Module() { ModuleType = ModulTypes.ORDERTREATMENTSERVICE, MajorVersion = 9 });
            forms.Modules = modulesForms;

			DirectoryContent formsContent = new DirectoryContent();

			List<FileDescription> formFiles = new List<FileDescription>();

			FileDescription bgFile = new FileDescription();
			bgFile.LocalFileName = "*.bg";
			bgFile.RemoteFilename = "*.bg";
			formFiles.Add(bgFile);

			FileDescription ocrFile = new FileDescription();
			ocrFile.LocalFileName = "*.ocr";
			ocrFile.RemoteFilename = "*.ocr";
			formFiles.Add(ocrFile);

			FileDescription lgFile = new FileDescription();
			lgFile.LocalFileName = "*.lg";
			lgFile.RemoteFilename = "*.lg";
			formFiles.Add(lgFile);

			FileDescription iniFile = new FileDescription();
			iniFile.LocalFileName = "*.ini";
			iniFile.RemoteFilename = "*.ini";
			formFiles.Add(iniFile);

			formsContent.Files = formFiles;
			formsContent.SubFolders = new List<DirectoryDescription>();
			forms.DirectoryContent = formsContent;

            FormsDirectory = forms;

            //Verzeichnis Rules
            DirectoryDescription rules = new DirectoryDescription();
            rules.DirectoryName = "rules";
            rules.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesRules = new List<Module>();
            modulesRules.Add(new Module() { ModuleType = ModulTypes.INTERPRETER });
            modulesRules.Add(new Module() { ModuleType = ModulTypes.VERIFY });
            modulesRules.Add(new Module() { ModuleType = ModulTypes.ExportOld });
            rules.Modules = modulesRules;

            DirectoryContent rulesContent = new DirectoryContent();

            List<FileDescription> rulesFiles = new List<FileDescription>();

            FileDescription rulesFile = new FileDescription();
            rulesFile.LocalFileName = "*.txt";
            rulesFile.RemoteFilename = "*.txt";
            rulesFile.FileContentType = ConfigFileContentType.RulesConfig;
            rulesFiles.Add(rulesFile);

            rulesContent.Files = rulesFiles;
            rulesContent.SubFolders = new List<DirectoryDescription>();
            rules.DirectoryContent = rulesContent;

            RulesDirectory = rules;

            //Verzeichnis Rules9
            DirectoryDescription rules9 = new DirectoryDescription();
            rules9.DirectoryName = "rules9";
            rules9.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesRules9 = new List<Module>();
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.SERVER, MajorVersion = 9 });
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9 });
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.SAMPLEREGISTER, MajorVersion = 9 });
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9 });
            modulesRules9.Add(new Module() { ModuleType = ModulTypes.ORDERTREATMENTSERVICE, MajorVersion = 9 });
            rules9.Modules = modulesRules9;

            DirectoryContent rules9Content = new DirectoryContent();

            List<FileDescription> rules9Files = new List<FileDescription>();

            FileDescription rules9File = new FileDescription();
            rules9File.LocalFileName = "*.txt";
            rules9File.RemoteFilename = "*.txt";
            rules9File.FileContentType = ConfigFileContentType.RulesConfig;
            rules9Files.Add(rules9File);

            FileDescription rules9FileDat = new FileDescription();
            rules9FileDat.LocalFileName = "*.dat";
            rules9FileDat.RemoteFilename = "*.dat";
            rules9Files.Add(rules9FileDat);

            rules9Content.Files = rules9Files;

            List<DirectoryDescription> rules9Subs = new List<DirectoryDescription>();

                DirectoryDescription rules9Default = new DirectoryDescription();
                rules9Default.DirectoryName = "default";
                rules9Default.DirectoryType = ConfigDirectoryType.System;

                DirectoryContent rules9DefaultContent = new DirectoryContent();

                List<FileDescription> rules9DefaultFiles = new List<FileDescription>();

                FileDescription rules9DefaultFile = new FileDescription();
                rules9DefaultFile.LocalFileName = "*.txt";
                rules9DefaultFile.RemoteFilename = "*.txt";
                rules9DefaultFile.FileType = ConfigFileType.ProtectedFile;
                rules9DefaultFile.FileContentType = ConfigFileContentType.RulesConfig;
                rules9DefaultFiles.Add(rules9DefaultFile);

                FileDescription rules9DefaultFileDat = new FileDescription();
                rules9DefaultFileDat.LocalFileName = "*.dat";
                rules9DefaultFileDat.RemoteFilename = "*.dat";
                rules9DefaultFileDat.FileType = ConfigFileType.ProtectedFile;
                rules9DefaultFiles.Add(rules9DefaultFileDat);

                FileDescription rules9DefaultFileIni = new FileDescription();
                rules9DefaultFileIni.LocalFileName = "*.ini";
                rules9DefaultFileIni.RemoteFilename = "*.ini";
                rules9DefaultFileIni.FileType = ConfigFileType.ProtectedFile;
                rules9DefaultFiles.Add(rules9DefaultFileIni);

                rules9DefaultContent.Files = rules9DefaultFiles;
                rules9DefaultContent.SubFolders = new List<DirectoryDescription>();
                rules9Default.DirectoryContent = rules9DefaultContent;

            rules9Subs.Add(rules9Default);

                DirectoryDescription rules9Scripts = new DirectoryDescription();
                rules9Scripts.DirectoryName = "scripts";
                rules9Scripts.DirectoryType = ConfigDirectoryType.System;

                DirectoryContent rules9ScriptsContent = new DirectoryContent();

                List<FileDescription> rules9ScriptsFiles = new List<FileDescription>();

                FileDescription rules9ScriptsFile = new FileDescription();
                rules9ScriptsFile.LocalFileName = "*.jscript";
                rules9ScriptsFile.RemoteFilename = "*.jscript";
                rules9ScriptsFiles.Add(rules9ScriptsFile);

                rules9ScriptsContent.Files = rules9ScriptsFiles;
                rules9ScriptsContent.SubFolders = new List<DirectoryDescription>();
                rules9Scripts.DirectoryContent = rules9ScriptsContent;

            rules9Subs.Add(rules9Scripts);

            rules9Content.SubFolders = rules9Subs;
            rules9.DirectoryContent = rules9Content;

            Rules9Directory = rules9;

            //Verzeichnis KVTG
            DirectoryDescription kvtg = new DirectoryDescription();
            kvtg.DirectoryName = "KVTG";
            kvtg.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesKVTG = new List<Module>();
            modulesKVTG.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9 });
            modulesKVTG.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            modulesKVTG.Add(new Module() { ModuleType = ModulTypes.HOUSEKEEPERSERVICE, MajorVersion = 9 });
            kvtg.Modules = modulesKVTG;

            DirectoryContent kvtgContent = new DirectoryContent();

            List<FileDescription> kvtgFiles = new List<FileDescription>();

            FileDescription kvtgFile = new FileDescription();
            kvtgFile.LocalFileName = "*.ini";
            kvtgFile.RemoteFilename = "*.ini";
            kvtgFiles.Add(kvtgFile);

            kvtgContent.Files = kvtgFiles;
            kvtgContent.SubFolders = new List<DirectoryDescription>();
            kvtg.DirectoryContent = kvtgContent;

            KVTGDirectory = kvtg;

            //Verzeichnis Templates
            DirectoryDescription templates = new DirectoryDescription();
            templates.DirectoryName = "templates";
            templates.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesTemplates = new List<Module>();
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.VERIFY, MajorVersion = 8 });
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.TemplateEditor, MajorVersion = 8 });
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.INTERPRETER, MajorVersion = 8 });
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.DATACENTERASSEMBLER, MajorVersion = 9 });
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            modulesTemplates.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9 });
            templates.Modules = modulesTemplates;

            DirectoryContent templatesContent = new DirectoryContent();

            List<FileDescription> templatesFiles = new List<FileDescription>();

            FileDescription templatesFile = new FileDescription();
            templatesFile.LocalFileName = "*.*";
            templatesFile.RemoteFilename = "*.*";
            templatesFiles.Add(templatesFile);

            templatesContent.Files = templatesFiles;
            templatesContent.SubFolders = new List<DirectoryDescription>();
            templates.DirectoryContent = templatesContent;

            TemplatesDirectory = templates;

            //Verzeichnis descriptions
            DirectoryDescription descriptions = new DirectoryDescription();
            descriptions.DirectoryName = "descriptions";
            descriptions.DirectoryType = ConfigDirectoryType.System;

            List<Module> modulesDescriptions = new List<Module>();
            modulesDescriptions.Add(new Module() { ModuleType = ModulTypes.ExportOld });
            modulesDescriptions.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            modulesDescriptions.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9 });
            modulesDescriptions.Add(new Module() { ModuleType = ModulTypes.HOUSEKEEPERSERVICE, MajorVersion = 9 });
            descriptions.Modules = modulesDescriptions;

            DirectoryContent descriptionsContent = new DirectoryContent();
            descriptionsContent.Files = new List<FileDescription>();

            List<DirectoryDescription> descriptionsSubFolders = new List<DirectoryDescription>();

            DirectoryDescription descriptionsSubFolderHl7 = new DirectoryDescription();
            descriptionsSubFolderHl7.DirectoryName = "HL7";

            DirectoryContent descriptionsHl7Content = new DirectoryContent();

            List<FileDescription> descriptionsHl7Files = new List<FileDescription>();

            FileDescription descriptionsHl7File = new FileDescription();
            descriptionsHl7File.LocalFileName = "*.txt";
            descriptionsHl7File.RemoteFilename = "*.txt";
            descriptionsHl7Files.Add(descriptionsHl7File);

            descriptionsHl7Content.Files = descriptionsHl7Files;

                List<DirectoryDescription> descriptionsHl7Subs = new List<DirectoryDescription>();

                    DirectoryDescription descriptionsHl7Sub23 = new DirectoryDescription();
                    descriptionsHl7Sub23.DirectoryName = "2.3";

                    DirectoryContent descriptionsHl7Sub23Content = new DirectoryContent();

                    List<FileDescription> descriptionsHl7Sub23Files = new List<FileDescription>();

                    FileDescription descriptionsHl7Sub23File = new FileDescription();
                    descriptionsHl7Sub23File.LocalFileName = "*.txt";
                    descriptionsHl7Sub23File.RemoteFilename = "*.txt";
                    descriptionsHl7Sub23Files.Add(descriptionsHl7Sub23File);

                    descriptionsHl7Sub23Content.Files = descriptionsHl7Sub23Files;
                    descriptionsHl7Sub23.DirectoryContent = descriptionsHl7Sub23Content;

                descriptionsHl7Subs.Add(descriptionsHl7Sub23);

                    DirectoryDescription descriptionsHl7Sub24 = new DirectoryDescription();
                    descriptionsHl7Sub24.DirectoryName = "2.4";

                    DirectoryContent descriptionsHl7Sub24Content = new DirectoryContent();

                    List<FileDescription> descriptionsHl7Sub24Files = new List<FileDescription>();

                    FileDescription descriptionsHl7Sub24File = new FileDescription();
                    descriptionsHl7Sub24File.LocalFileName = "*.txt";
                    descriptionsHl7Sub24File.RemoteFilename = "*.txt";
                    descriptionsHl7Sub24Files.Add(descriptionsHl7Sub24File);

                    descriptionsHl7Sub24Content.Files = descriptionsHl7Sub24Files;
                    descriptionsHl7Sub24.DirectoryContent = descriptionsHl7Sub24Content;

                descriptionsHl7Subs.Add(descriptionsHl7Sub24);

                    DirectoryDescription descriptionsHl7Sub25 = new DirectoryDescription();
                    descriptionsHl7Sub25.DirectoryName = "2.5";

                    DirectoryContent descriptionsHl7Sub25Content = new DirectoryContent();

                    List<FileDescription> descriptionsHl7Sub25Files = new List<FileDescription>();

                    FileDescription descriptionsHl7Sub25File = new FileDescription();
                    descriptionsHl7Sub25File.LocalFileName = "*.txt";
                    descriptionsHl7Sub25File.RemoteFilename = "*.txt";
                    descriptionsHl7Sub25Files.Add(descriptionsHl7Sub25File);

                    descriptionsHl7Sub25Content.Files = descriptionsHl7Sub25Files;
                    descriptionsHl7Sub25.DirectoryContent = descriptionsHl7Sub25Content;

            descriptionsHl7Subs.Add(descriptionsHl7Sub25);


            descriptionsHl7Content.SubFolders = descriptionsHl7Subs;

            descriptionsSubFolderHl7.DirectoryContent = descriptionsHl7Content;

            descriptionsSubFolders.Add(descriptionsSubFolderHl7);

            DirectoryDescription descriptionsSubFolderLdt = new DirectoryDescription();
            descriptionsSubFolderLdt.DirectoryName = "LDT";

            DirectoryContent descriptionsLdtContent = new DirectoryContent();

            List<FileDescription> descriptionsLdtFiles = new List<FileDescription>();

            FileDescription descriptionsLdtFile = new FileDescription();
            descriptionsLdtFile.LocalFileName = "*.txt";
            descriptionsLdtFile.RemoteFilename = "*.txt";
            descriptionsLdtFiles.Add(descriptionsLdtFile);

            descriptionsLdtContent.Files = descriptionsLdtFiles;

                List<DirectoryDescription> descriptionsLdtSubs = new List<DirectoryDescription>();

                    DirectoryDescription descriptionsLdtSub2 = new DirectoryDescription();
                    descriptionsLdtSub2.DirectoryName = "2";

                    DirectoryContent descriptionsLdtSub2Content = new DirectoryContent();

                    List<FileDescription> descriptionsLdtSub2Files = new List<FileDescription>();

                    FileDescription descriptionsLdtSub2File = new FileDescription();
                    descriptionsLdtSub2File.LocalFileName = "*.txt";
                    descriptionsLdtSub2File.RemoteFilename = "*.txt";
                    descriptionsLdtSub2Files.Add(descriptionsLdtSub2File);

                    descriptionsLdtSub2Content.Files = descriptionsLdtSub2Files;
                    descriptionsLdtSub2.DirectoryContent = descriptionsLdtSub2Content;

                descriptionsLdtSubs.Add(descriptionsLdtSub2);

                    DirectoryDescription descriptionsLdtSub30 = new DirectoryDescription();
                    descriptionsLdtSub30.DirectoryName = "3.0.*";

                    DirectoryContent descriptionsLdtSub30Content = new DirectoryContent();

                    List<FileDescription> descriptionsLdtSub30Files = new List<FileDescription>();

                    FileDescription descriptionsLdtSub30File = new FileDescription();
                    descriptionsLdtSub30File.LocalFileName = "*.txt";
                    descriptionsLdtSub30File.RemoteFilename = "*.txt";
                    descriptionsLdtSub30Files.Add(descriptionsLdtSub30File);

                    descriptionsLdtSub30Content.Files = descriptionsLdtSub30Files;
                    descriptionsLdtSub30.DirectoryContent = descriptionsLdtSub30Content;

            descriptionsLdtSubs.Add(descriptionsLdtSub30);


            descriptionsLdtContent.SubFolders = descriptionsLdtSubs;

            descriptionsSubFolderLdt.DirectoryContent = descriptionsLdtContent;

            descriptionsSubFolders.Add(descriptionsSubFolderLdt);

            DirectoryDescription descriptionsSubFolderSystemFiles = new DirectoryDescription();
            descriptionsSubFolderSystemFiles.DirectoryName = "SystemFiles";
            descriptionsSubFolderSystemFiles.DirectoryType = ConfigDirectoryType.System;

            DirectoryContent descriptionsSystemFilesContent = new DirectoryContent();
            List<FileDescription> descriptionsSystemFilesFiles = new List<FileDescription>();

            FileDescription descriptionsSystemFilesFileIni = new FileDescription();
            descriptionsSystemFilesFileIni.LocalFileName = "*.ini";
            descriptionsSystemFilesFileIni.RemoteFilename = "*.ini";
            descriptionsSystemFilesFiles.Add(descriptionsSystemFilesFileIni);

            FileDescription descriptionsSystemFilesFileXml = new FileDescription();
            descriptionsSystemFilesFileXml.LocalFileName = "*.xml";
            descriptionsSystemFilesFileXml.RemoteFilename = "*.xml";
            descriptionsSystemFilesFiles.Add(descriptionsSystemFilesFileXml);

            FileDescription descriptionsSystemFilesFileTxt = new FileDescription();
            descriptionsSystemFilesFileTxt.LocalFileName = "*.txt";
            descriptionsSystemFilesFileTxt.RemoteFilename = "*.txt";
            descriptionsSystemFilesFiles.Add(descriptionsSystemFilesFileTxt);

            descriptionsSystemFilesContent.Files = descriptionsSystemFilesFiles;
            descriptionsSubFolderSystemFiles.DirectoryContent = descriptionsSystemFilesContent;

            descriptionsSubFolders.Add(descriptionsSubFolderSystemFiles);

            DirectoryDescription descriptionsSubFolderUdf = new DirectoryDescription();
            descriptionsSubFolderUdf.DirectoryName = "UDF";
            descriptionsSubFolderUdf.DirectoryType = ConfigDirectoryType.System;

            DirectoryContent descriptionsUdfContent = new DirectoryContent();

            List<DirectoryDescription> descriptionsUdfSubs = new List<DirectoryDescription>();

            DirectoryDescription descriptionsUdfSubX86 = new DirectoryDescription();
            descriptionsUdfSubX86.DirectoryName = "x86";

            DirectoryContent descriptionsUdfSubX86Content = new DirectoryContent();
            List<FileDescription> descriptionsUdfSubX86Content_Files = new List<FileDescription>();

            FileDescription descriptionsUdfSubX86FileDll = new FileDescription();
            descriptionsUdfSubX86FileDll.LocalFileName = "*.dll";
            descriptionsUdfSubX86FileDll.RemoteFilename = "*.dll";
            descriptionsUdfSubX86Content_Files.Add(descriptionsUdfSubX86FileDll);

            descriptionsUdfSubX86Content.Files = descriptionsUdfSubX86Content_Files;
            descriptionsUdfSubX86.DirectoryContent = descriptionsUdfSubX86Content;

            descriptionsUdfSubs.Add(descriptionsUdfSubX86);

            DirectoryDescription descriptionsUdfSubX64 = new DirectoryDescription();
            descriptionsUdfSubX64.DirectoryName = "x64";

            DirectoryContent descriptionsUdfSubX64Content = new DirectoryContent();
            List<FileDescription> descriptionsUdfSubX64Content_Files = new List<FileDescription>();

            FileDescription descriptionsUdfSubX64FileDll = new FileDescription();
            descriptionsUdfSubX64FileDll.LocalFileName = "*.dll";
            descriptionsUdfSubX64FileDll.RemoteFilename = "*.dll";
            descriptionsUdfSubX64Content_Files.Add(descriptionsUdfSubX64FileDll);

            descriptionsUdfSubX64Content.Files = descriptionsUdfSubX64Content_Files;
            descriptionsUdfSubX64.DirectoryContent = descriptionsUdfSubX64Content;

            descriptionsUdfSubs.Add(descriptionsUdfSubX64);
            descriptionsUdfContent.SubFolders = descriptionsUdfSubs;

            List<FileDescription> descriptionsUdfContentFiles_Files = new List<FileDescription>();

            FileDescription descriptionsUdfContentFilesFileIni = new FileDescription();
            descriptionsUdfContentFilesFileIni.LocalFileName = "*.ini";
            descriptionsUdfContentFilesFileIni.RemoteFilename = "*.ini";
            descriptionsUdfContentFiles_Files.Add(descriptionsUdfContentFilesFileIni);

            descriptionsUdfContent.Files = descriptionsUdfContentFiles_Files;
            descriptionsSubFolderUdf.DirectoryContent = descriptionsUdfContent;

            descriptionsSubFolders.Add(descriptionsSubFolderUdf);

            DirectoryDescription descriptionsSubFolderAstm = new DirectoryDescription();
            descriptionsSubFolderAstm.DirectoryName = "ASTM";

            DirectoryContent descriptionsAstmContent = new DirectoryContent();
            List<FileDescription> descriptionsAstmContent_Files = new List<FileDescription>();

            FileDescription descriptionsAstmContentFileTxt = new FileDescription();
            descriptionsAstmContentFileTxt.LocalFileName = "*.txt";
            descriptionsAstmContentFileTxt.RemoteFilename = "*.txt";
            descriptionsAstmContent_Files.Add(descriptionsAstmContentFileTxt);

            descriptionsAstmContent.Files = descriptionsAstmContent_Files;
            descriptionsAstmContent.SubFolders = new List<DirectoryDescription>();
            descriptionsSubFolderAstm.DirectoryContent = descriptionsAstmContent;

            descriptionsSubFolders.Add(descriptionsSubFolderAstm);

            descriptionsContent.SubFolders = descriptionsSubFolders;

            descriptions.DirectoryContent = descriptionsContent;
            DescriptionsDirectory = descriptions;

            //Verzeichnis Scan
            DirectoryDescription scandir = new DirectoryDescription();
            scandir.DirectoryName = "Scan";
            scandir.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesScandir = new List<Module>();
            modulesScandir.Add(new Module() { ModuleType = ModulTypes.SERVER, MajorVersion = 8 });
            scandir.Modules = modulesScandir;

            DirectoryContent scanContent = new DirectoryContent();

            List<FileDescription> scanFiles = new List<FileDescription>();

            FileDescription scanFile = new FileDescription();
            scanFile.LocalFileName = "*.*";
            scanFile.RemoteFilename = "*.*";
            scanFiles.Add(scanFile);

            scanContent.Files = scanFiles;
            scanContent.SubFolders = new List<DirectoryDescription>();
            scanContent.ContainsIdentSpecificSubfolder = true;
            scandir.DirectoryContent = scanContent;

            ScanDirectory = scandir;

            //Verzeichnis Scan9
            DirectoryDescription scan9dir = new DirectoryDescription();
            scan9dir.DirectoryName = "SCAN9";
            scan9dir.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesScan9dir = new List<Module>();
            modulesScan9dir.Add(new Module() { ModuleType = ModulTypes.SERVER, MajorVersion = 9 });
            scan9dir.Modules = modulesScan9dir;

            DirectoryContent scan9Content = new DirectoryContent();

            List<FileDescription> scan9Files = new List<FileDescription>();

            FileDescription scan9FileDefaults = new FileDescription();
            scan9FileDefaults.LocalFileName = "DefaultScannerSettings.ini";
            scan9FileDefaults.RemoteFilename = "DefaultScannerSettings.ini";
            scan9FileDefaults.FileType = ConfigFileType.ProtectedFile;
            scan9Files.Add(scan9FileDefaults);

            FileDescription scan9FileIni = new FileDescription();
            scan9FileIni.LocalFileName = "*.ini";
            scan9FileIni.RemoteFilename = "*.ini";
            scan9Files.Add(scan9FileIni);

            FileDescription scan9FileXml = new FileDescription();
            scan9FileXml.LocalFileName = "*.xml";
            scan9FileXml.RemoteFilename = "*.xml";
            scan9Files.Add(scan9FileXml);

            scan9Content.Files = scan9Files;

            List<DirectoryDescription> scan9Subs = new List<DirectoryDescription>();

            DirectoryDescription scan9SubScannerProfiles = new DirectoryDescription();
            scan9SubScannerProfiles.DirectoryName = "ScannerProfiles";
            scan9SubScannerProfiles.MergeContents = false;

            DirectoryContent scan9SubScannerProfilesContent = new DirectoryContent();

            List<DirectoryDescription> scan9SubScannerProfilesSubs = new List<DirectoryDescription>();

            DirectoryDescription scan9SubScannerProfilesSub = new DirectoryDescription();
            scan9SubScannerProfilesSub.DirectoryName = "*";

            DirectoryContent scan9SubScannerProfilesSubContent = new DirectoryContent();
            List<FileDescription> scan9SubScannerProfilesSubContentFiles = new List<FileDescription>();

            FileDescription scan9SubScannerProfilesSubContentFileini = new FileDescription();
            scan9SubScannerProfilesSubContentFileini.LocalFileName = "*.ini";
            scan9SubScannerProfilesSubContentFileini.RemoteFilename = "*.ini";
            scan9SubScannerProfilesSubContentFiles.Add(scan9SubScannerProfilesSubContentFileini);

            scan9SubScannerProfilesSubContent.Files = scan9SubScannerProfilesSubContentFiles;
            scan9SubScannerProfilesSub.DirectoryContent = scan9SubScannerProfilesSubContent;

            scan9SubScannerProfilesSubs.Add(scan9SubScannerProfilesSub);

            scan9SubScannerProfilesContent.SubFolders = scan9SubScannerProfilesSubs;
            scan9SubScannerProfiles.DirectoryContent = scan9SubScannerProfilesContent;

            scan9Subs.Add(scan9SubScannerProfiles);

            scan9Content.SubFolders = scan9Subs;
            scan9Content.ContainsIdentSpecificSubfolder = true;
            scan9dir.DirectoryContent = scan9Content;

            Scan9Directory = scan9dir;

            //Verzeichnis Server
            DirectoryDescription server = new DirectoryDescription();
            server.DirectoryName = "Server";
            server.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesServer = new List<Module>();
            modulesServer.Add(new Module() { ModuleType = ModulTypes.ExportOld, MajorVersion = 8 });
            server.Modules = modulesServer;

            DirectoryContent serverContent = new DirectoryContent();

            List<FileDescription> serverFiles = new List<FileDescription>();

            FileDescription serverFile = new FileDescription();
            serverFile.LocalFileName = "*.*";
            serverFile.RemoteFilename = "*.*";
            serverFiles.Add(serverFile);

            serverContent.Files = serverFiles;
            serverContent.SubFolders = new List<DirectoryDescription>();
            serverContent.ContainsIdentSpecificSubfolder = true;
            server.DirectoryContent = serverContent;

            ServerDirectory = server;

            //Verzeichnis Server 9
            DirectoryDescription server9 = new DirectoryDescription();
            server9.DirectoryName = "Server9";
            server9.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesServer9 = new List<Module>();
            modulesServer9.Add(new Module() { ModuleType = ModulTypes.ExportOld, MajorVersion = 9 });
            server9.Modules = modulesServer9;

            DirectoryContent server9Content = new DirectoryContent();

            List<FileDescription> server9Files = new List<FileDescription>();

            FileDescription server9File = new FileDescription();
            server9File.LocalFileName = "*.*";
            server9File.RemoteFilename = "*.*";
            server9Files.Add(server9File);

            server9Content.Files = server9Files;
            server9Content.SubFolders = new List<DirectoryDescription>();
            server9Content.ContainsIdentSpecificSubfolder = true;
            server9.DirectoryContent = server9Content;

            Server9Directory = server9;

            //Verzeichnis Verify
            DirectoryDescription verify = new DirectoryDescription();
			verify.DirectoryName = "Verify";
			verify.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesVerify = new List<Module>();
            modulesVerify.Add(new Module() { ModuleType = ModulTypes.VERIFY });
            modulesVerify.Add(new Module() { ModuleType = ModulTypes.STACKMONITOR, MajorVersion = 9 });
            verify.Modules = modulesVerify;

			DirectoryContent verifyContent = new DirectoryContent();

			List<FileDescription> verifyFiles = new List<FileDescription>();

			FileDescription verifyFile = new FileDescription();
			verifyFile.LocalFileName = "*.*";
            verifyFile.RemoteFilename = "*.*";
			verifyFiles.Add(verifyFile);

			verifyContent.Files = verifyFiles;
			verifyContent.SubFolders = new List<DirectoryDescription>();
			verifyContent.ContainsIdentSpecificSubfolder = true;
			verify.DirectoryContent = verifyContent;

            VerifyDirectory = verify;

            //Verzeichnis Verify9
            DirectoryDescription verify9 = new DirectoryDescription();
            verify9.DirectoryName = "Verify9";
            verify9.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesVerify9 = new List<Module>();
            modulesVerify9.Add(new Module() { ModuleType = ModulTypes.VERIFY, MajorVersion = 9 });
            verify9.Modules = modulesVerify9;

            DirectoryContent verify9Content = new DirectoryContent();

            List<FileDescription> verify9Files = new List<FileDescription>();

            FileDescription verify9File = new FileDescription();
            verify9File.LocalFileName = "*.*";
            verify9File.RemoteFilename = "*.*";
            verify9Files.Add(verify9File);

            verify9Content.Files = verify9Files;
            verify9Content.SubFolders = new List<DirectoryDescription>();
            verify9Content.ContainsIdentSpecificSubfolder = true;
            verify9.DirectoryContent = verify9Content;

            Verify9Directory = verify9;

            //Verzeichnis Interpreter
            DirectoryDescription interpreter = new DirectoryDescription();
			interpreter.DirectoryName = "Interpreter";
			interpreter.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesInterpreter = new List<Module>();
            modulesInterpreter.Add(new Module() { ModuleType = ModulTypes.INTERPRETER });
            interpreter.Modules = modulesInterpreter;

			DirectoryContent interpreterContent = new DirectoryContent();

			List<FileDescription> interpreterFiles = new List<FileDescription>();

			FileDescription interpreterFile = new FileDescription();
			interpreterFile.LocalFileName = "*.*";
            interpreterFile.RemoteFilename = "*.*";
			interpreterFiles.Add(interpreterFile);

			interpreterContent.Files = interpreterFiles;
			interpreterContent.SubFolders = new List<DirectoryDescription>();
			interpreterContent.ContainsIdentSpecificSubfolder = true;
			interpreter.DirectoryContent = interpreterContent;

            InterpreterDirectory = interpreter;

            //Verzeichnis Interpreter9
            DirectoryDescription interpreter9 = new DirectoryDescription();
            interpreter9.DirectoryName = "Interpreter9";
            interpreter9.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesInterpreter9 = new List<Module>();
            modulesInterpreter9.Add(new Module() { ModuleType = ModulTypes.INTERPRETER, MajorVersion = 9 });
            interpreter9.Modules = modulesInterpreter9;

            DirectoryContent interpreter9Content = new DirectoryContent();

            List<FileDescription> interpreter9Files = new List<FileDescription>();

            FileDescription interpreter9FileKvk = new FileDescription();
            interpreter9FileKvk.LocalFileName = "kvk.ini";
            interpreter9FileKvk.RemoteFilename = "kvk.ini";
            interpreter9FileKvk.FileType = ConfigFileType.ProtectedFile;
            interpreter9Files.Add(interpreter9FileKvk);

            FileDescription interpreter9File = new FileDescription();
            interpreter9File.LocalFileName = "*.*";
            interpreter9File.RemoteFilename = "*.*";
            interpreter9Files.Add(interpreter9File);

            interpreter9Content.Files = interpreter9Files;
            interpreter9Content.SubFolders = new List<DirectoryDescription>();
            interpreter9Content.ContainsIdentSpecificSubfolder = true;
            interpreter9.DirectoryContent = interpreter9Content;

            Interpreter9Directory = interpreter9;

            //Verzeichnis Wizard9
            DirectoryDescription wizard91 = new DirectoryDescription();
            wizard91.DirectoryName = "Wizard9";
            wizard91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesWizard9 = new List<Module>();
            modulesWizard9.Add(new Module() { ModuleType = ModulTypes.SetupManager, MajorVersion = 9 });
            wizard91.Modules = modulesWizard9;

            DirectoryContent wizard9Content = new DirectoryContent();

            List<FileDescription> wizard9Files = new List<FileDescription>();

            FileDescription wizard9File = new FileDescription();
            wizard9File.LocalFileName = "*.*";
            wizard9File.RemoteFilename = "*.*";
            wizard9Files.Add(wizard9File);

            wizard9Content.Files = wizard9Files;
            wizard9Content.SubFolders = new List<DirectoryDescription>();
            wizard9Content.ContainsIdentSpecificSubfolder = true;
            wizard91.DirectoryContent = wizard9Content;

            Wizard9Directory = wizard91;

            //Verzeichnis AdminTool9
            DirectoryDescription at91 = new DirectoryDescription();
            at91.DirectoryName = "AdminTool9";
            at91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesAT9 = new List<Module>();
            modulesAT9.Add(new Module() { ModuleType = ModulTypes.ADMINTOOL, MajorVersion = 9 });
            at91.Modules = modulesAT9;

            DirectoryContent at9Content = new DirectoryContent();

            List<FileDescription> at9Files = new List<FileDescription>();

            FileDescription at9File = new FileDescription();
            at9File.LocalFileName = "*.*";
            at9File.RemoteFilename = "*.*";
            at9Files.Add(at9File);

            at9Content.Files = at9Files;
            at9Content.SubFolders = new List<DirectoryDescription>();
            at9Content.ContainsIdentSpecificSubfolder = true;
            at91.DirectoryContent = at9Content;

            AdminTool9Directory = at91;

            //Verzeichnis Tester9
            DirectoryDescription tester91 = new DirectoryDescription();
            tester91.DirectoryName = "Tester9";
            tester91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesTester9 = new List<Module>();
            modulesTester9.Add(new Module() { ModuleType = ModulTypes.TESTER, MajorVersion = 9 });
            tester91.Modules = modulesTester9;

            DirectoryContent tester9Content = new DirectoryContent();

            List<FileDescription> tester9Files = new List<FileDescription>();

            FileDescription tester9File = new FileDescription();
            tester9File.LocalFileName = "*.*";
            tester9File.RemoteFilename = "*.*";
            tester9Files.Add(tester9File);

            tester9Content.Files = tester9Files;
            tester9Content.SubFolders = new List<DirectoryDescription>();
            tester9Content.ContainsIdentSpecificSubfolder = true;
            tester91.DirectoryContent = tester9Content;

            Tester9Directory = tester91;

            //Verzeichnis OrderEntryService9
            DirectoryDescription orderentryservice91 = new DirectoryDescription();
            orderentryservice91.DirectoryName = "OrderEntryService9";
            orderentryservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesOrderEntryService9 = new List<Module>();
            modulesOrderEntryService9.Add(new Module() { ModuleType = ModulTypes.ORDERENTRYSERVICE, MajorVersion = 9 });
            orderentryservice91.Modules = modulesOrderEntryService9;

            DirectoryContent orderentryservice9Content = new DirectoryContent();

            List<FileDescription> orderentryservice9Files = new List<FileDescription>();

            FileDescription orderentryservice9File = new FileDescription();
            orderentryservice9File.LocalFileName = "*.ini";
            orderentryservice9File.RemoteFilename = "*.ini";
            orderentryservice9Files.Add(orderentryservice9File);

            orderentryservice9Content.Files = orderentryservice9Files;

            List<DirectoryDescription> orderentryservice9Subs = new List<DirectoryDescription>();

                DirectoryDescription orderentryservice9Sub = new DirectoryDescription();
                orderentryservice9Sub.DirectoryName = "ASTM";

                DirectoryContent orderentryservice9AstmContent = new DirectoryContent();

                List<FileDescription> orderentryservice9AstmFiles = new List<FileDescription>();

                FileDescription orderentryservice9AstmFile = new FileDescription();
                orderentryservice9AstmFile.LocalFileName = "*.ini";
                orderentryservice9AstmFile.RemoteFilename = "*.ini";
                orderentryservice9AstmFiles.Add(orderentryservice9AstmFile);

                orderentryservice9AstmContent.Files = orderentryservice9AstmFiles;
                orderentryservice9Sub.DirectoryContent = orderentryservice9AstmContent;

            orderentryservice9Subs.Add(orderentryservice9Sub);

                DirectoryDescription orderentryservice9Sub2 = new DirectoryDescription();
                orderentryservice9Sub2.DirectoryName = "CSV";

                DirectoryContent orderentryservice9CsvContent = new DirectoryContent();

                List<FileDescription> orderentryservice9CsvFiles = new List<FileDescription>();

                FileDescription orderentryservice9CsvFile = new FileDescription();
                orderentryservice9CsvFile.LocalFileName = "*.ini";
                orderentryservice9CsvFile.RemoteFilename = "*.ini";
                orderentryservice9CsvFiles.Add(orderentryservice9CsvFile);

                orderentryservice9CsvContent.Files = orderentryservice9CsvFiles;
                orderentryservice9Sub2.DirectoryContent = orderentryservice9CsvContent;

            orderentryservice9Subs.Add(orderentryservice9Sub2);

                DirectoryDescription orderentryservice9Sub3 = new DirectoryDescription();
                orderentryservice9Sub3.DirectoryName = "HCTS";

                DirectoryContent orderentryservice9HctsContent = new DirectoryContent();

                List<FileDescription> orderentryservice9HctsFiles = new List<FileDescription>();

                FileDescription orderentryservice9HctsFile = new FileDescription();
                orderentryservice9HctsFile.LocalFileName = "*.ini";
                orderentryservice9HctsFile.RemoteFilename = "*.ini";
                orderentryservice9HctsFiles.Add(orderentryservice9HctsFile);

                orderentryservice9HctsContent.Files = orderentryservice9HctsFiles;
                orderentryservice9Sub3.DirectoryContent = orderentryservice9HctsContent;

            orderentryservice9Subs.Add(orderentryservice9Sub3);

                DirectoryDescription orderentryservice9Sub4 = new DirectoryDescription();
                orderentryservice9Sub4.DirectoryName = "SORTPRO";

                DirectoryContent orderentryservice9ProContent = new DirectoryContent();

                List<FileDescription> orderentryservice9ProFiles = new List<FileDescription>();

                FileDescription orderentryservice9ProFile = new FileDescription();
                orderentryservice9ProFile.LocalFileName = "*.ini";
                orderentryservice9ProFile.RemoteFilename = "*.ini";
                orderentryservice9ProFiles.Add(orderentryservice9ProFile);

                orderentryservice9ProContent.Files = orderentryservice9ProFiles;
                orderentryservice9Sub4.DirectoryContent = orderentryservice9ProContent;

            orderentryservice9Subs.Add(orderentryservice9Sub4);

                DirectoryDescription orderentryservice9Sub5 = new DirectoryDescription();
                orderentryservice9Sub5.DirectoryName = "HL7";

                DirectoryContent orderentryservice9HL7Content = new DirectoryContent();

                List<FileDescription> orderentryservice9HL7Files = new List<FileDescription>();

                FileDescription orderentryservice9HL7File = new FileDescription();
                orderentryservice9HL7File.LocalFileName = "*.ini";
                orderentryservice9HL7File.RemoteFilename = "*.ini";
                orderentryservice9HL7Files.Add(orderentryservice9HL7File);

                orderentryservice9HL7Content.Files = orderentryservice9HL7Files;
                orderentryservice9Sub5.DirectoryContent = orderentryservice9HL7Content;

            orderentryservice9Subs.Add(orderentryservice9Sub5);

                DirectoryDescription orderentryservice9Sub6 = new DirectoryDescription();
                orderentryservice9Sub6.DirectoryName = "IXSERV";

                DirectoryContent orderentryservice9IXSERVContent = new DirectoryContent();

                List<FileDescription> orderentryservice9IXSERVFiles = new List<FileDescription>();

                FileDescription orderentryservice9IXSERVFile = new FileDescription();
                orderentryservice9IXSERVFile.LocalFileName = "*.ini";
                orderentryservice9IXSERVFile.RemoteFilename = "*.ini";
                orderentryservice9IXSERVFiles.Add(orderentryservice9IXSERVFile);

                orderentryservice9IXSERVContent.Files = orderentryservice9IXSERVFiles;
                orderentryservice9Sub6.DirectoryContent = orderentryservice9IXSERVContent;

            orderentryservice9Subs.Add(orderentryservice9Sub6);

                DirectoryDescription orderentryservice9Sub7 = new DirectoryDescription();
                orderentryservice9Sub7.DirectoryName = "LABORDER";

                DirectoryContent orderentryservice9LaborderContent = new DirectoryContent();

                List<FileDescription> orderentryservice9LaborderFiles = new List<FileDescription>();

                FileDescription orderentryservice9LaborderFile = new FileDescription();
                orderentryservice9LaborderFile.LocalFileName = "*.ini";
                orderentryservice9LaborderFile.RemoteFilename = "*.ini";
                orderentryservice9LaborderFiles.Add(orderentryservice9LaborderFile);

                orderentryservice9LaborderContent.Files = orderentryservice9LaborderFiles;
                orderentryservice9Sub7.DirectoryContent = orderentryservice9LaborderContent;

            orderentryservice9Subs.Add(orderentryservice9Sub7);

                DirectoryDescription orderentryservice9Sub8 = new DirectoryDescription();
                orderentryservice9Sub8.DirectoryName = "LDT";

                DirectoryContent orderentryservice9LDTContent = new DirectoryContent();

                List<FileDescription> orderentryservice9LDTFiles = new List<FileDescription>();

                FileDescription orderentryservice9LDTFile = new FileDescription();
                orderentryservice9LDTFile.LocalFileName = "*.ini";
                orderentryservice9LDTFile.RemoteFilename = "*.ini";
                orderentryservice9LDTFiles.Add(orderentryservice9LDTFile);

                orderentryservice9LDTContent.Files = orderentryservice9LDTFiles;
                orderentryservice9Sub8.DirectoryContent = orderentryservice9LDTContent;

            orderentryservice9Subs.Add(orderentryservice9Sub8);

                DirectoryDescription orderentryservice9Sub9 = new DirectoryDescription();
                orderentryservice9Sub9.DirectoryName = "STARNET";

                DirectoryContent orderentryservice9StarnetContent = new DirectoryContent();

                List<FileDescription> orderentryservice9StarnetFiles = new List<FileDescription>();

                FileDescription orderentryservice9StarnetFile = new FileDescription();
                orderentryservice9StarnetFile.LocalFileName = "*.ini";
                orderentryservice9StarnetFile.RemoteFilename = "*.ini";
                orderentryservice9StarnetFiles.Add(orderentryservice9StarnetFile);

                orderentryservice9StarnetContent.Files = orderentryservice9StarnetFiles;
                orderentryservice9Sub9.DirectoryContent = orderentryservice9StarnetContent;

            orderentryservice9Subs.Add(orderentryservice9Sub9);

                DirectoryDescription orderentryservice9Sub10 = new DirectoryDescription();
                orderentryservice9Sub10.DirectoryName = "LDT3";

                DirectoryContent orderentryservice9Ldt3Content = new DirectoryContent();

                List<FileDescription> orderentryservice9Ldt3Files = new List<FileDescription>();

                FileDescription orderentryservice9Ldt3File = new FileDescription();
                orderentryservice9Ldt3File.LocalFileName = "*.ini";
                orderentryservice9Ldt3File.RemoteFilename = "*.ini";
                orderentryservice9Ldt3Files.Add(orderentryservice9Ldt3File);

                orderentryservice9Ldt3Content.Files = orderentryservice9Ldt3Files;
                orderentryservice9Sub10.DirectoryContent = orderentryservice9Ldt3Content;

            orderentryservice9Subs.Add(orderentryservice9Sub10);

                DirectoryDescription orderentryservice9Sub11 = new DirectoryDescription();
                orderentryservice9Sub11.DirectoryName = "DIMUS";

                DirectoryContent orderentryservice9DimusContent = new DirectoryContent();

                List<FileDescription> orderentryservice9DimusFiles = new List<FileDescription>();

                FileDescription orderentryservice9DimusFileFormat = new FileDescription();
                orderentryservice9DimusFileFormat.LocalFileName = "DiMus-Format.ini";
                orderentryservice9DimusFileFormat.RemoteFilename = "DiMus-Format.ini";
                orderentryservice9DimusFileFormat.FileType = ConfigFileType.ProtectedFile;
                orderentryservice9DimusFiles.Add(orderentryservice9DimusFileFormat);

                FileDescription orderentryservice9DimusFile = new FileDescription();
                orderentryservice9DimusFile.LocalFileName = "*.ini";
                orderentryservice9DimusFile.RemoteFilename = "*.ini";
                orderentryservice9DimusFiles.Add(orderentryservice9DimusFile);

                orderentryservice9DimusContent.Files = orderentryservice9DimusFiles;
                orderentryservice9Sub11.DirectoryContent = orderentryservice9DimusContent;

            orderentryservice9Subs.Add(orderentryservice9Sub11);

                DirectoryDescription orderentryservice9Sub12 = new DirectoryDescription();
                orderentryservice9Sub12.DirectoryName = "LABACCESS";

                DirectoryContent orderentryservice9LabaccessContent = new DirectoryContent();

                List<FileDescription> orderentryservice9LabaccessFiles = new List<FileDescription>();

                FileDescription orderentryservice9LabaccessFile = new FileDescription();
                orderentryservice9LabaccessFile.LocalFileName = "*.ini";
                orderentryservice9LabaccessFile.RemoteFilename = "*.ini";
                orderentryservice9LabaccessFiles.Add(orderentryservice9LabaccessFile);

                orderentryservice9LabaccessContent.Files = orderentryservice9LabaccessFiles;
                orderentryservice9Sub12.DirectoryContent = orderentryservice9LabaccessContent;

            orderentryservice9Subs.Add(orderentryservice9Sub12);

                DirectoryDescription orderentryservice9Sub13 = new DirectoryDescription();
                orderentryservice9Sub13.DirectoryName = "KVTG";

                DirectoryContent orderentryservice9KVTGContent = new DirectoryContent();

                List<FileDescription> orderentryservice9KVTGFiles = new List<FileDescription>();

                FileDescription orderentryservice9KVTGFile = new FileDescription();
                orderentryservice9KVTGFile.LocalFileName = "*.ini";
                orderentryservice9KVTGFile.RemoteFilename = "*.ini";
                orderentryservice9KVTGFiles.Add(orderentryservice9KVTGFile);

                orderentryservice9KVTGContent.Files = orderentryservice9KVTGFiles;
                orderentryservice9Sub13.DirectoryContent = orderentryservice9KVTGContent;

            orderentryservice9Subs.Add(orderentryservice9Sub13);

            DirectoryDescription orderentryservice9Sub14 = new DirectoryDescription();
            orderentryservice9Sub14.DirectoryName = "EXTERNALSITE";

            DirectoryContent orderentryservice9ExternalsiteContent = new DirectoryContent();

            List<FileDescription> orderentryservice9ExternalsiteFiles = new List<FileDescription>();

            FileDescription orderentryservice9ExternalsiteFile = new FileDescription();
            orderentryservice9ExternalsiteFile.LocalFileName = "*.ini";
            orderentryservice9ExternalsiteFile.RemoteFilename = "*.ini";
            orderentryservice9ExternalsiteFiles.Add(orderentryservice9ExternalsiteFile);

            orderentryservice9ExternalsiteContent.Files = orderentryservice9ExternalsiteFiles;
            orderentryservice9Sub14.DirectoryContent = orderentryservice9ExternalsiteContent;

            orderentryservice9Subs.Add(orderentryservice9Sub14);

            DirectoryDescription orderentryservice9Sub15 = new DirectoryDescription();
            orderentryservice9Sub15.DirectoryName = "SARSTEDT";

            DirectoryContent orderentryservice9SarstedtContent = new DirectoryContent();

            List<FileDescription> orderentryservice9SarstedtFiles = new List<FileDescription>();

            FileDescription orderentryservice9SarstedtFile = new FileDescription();
            orderentryservice9SarstedtFile.LocalFileName = "*.ini";
            orderentryservice9SarstedtFile.RemoteFilename = "*.ini";
            orderentryservice9SarstedtFiles.Add(orderentryservice9SarstedtFile);

            orderentryservice9SarstedtContent.Files = orderentryservice9SarstedtFiles;
            orderentryservice9Sub15.DirectoryContent = orderentryservice9SarstedtContent;

            orderentryservice9Subs.Add(orderentryservice9Sub15);

            orderentryservice9Content.SubFolders = orderentryservice9Subs;

            orderentryservice9Content.ContainsIdentSpecificSubfolder = true;
            orderentryservice91.DirectoryContent = orderentryservice9Content;

            OrderEntryServiceDirectory = orderentryservice91;

            //Verzeichnis ExportService9
            DirectoryDescription exportservice91 = new DirectoryDescription();
            exportservice91.DirectoryName = "ExportService9";
            exportservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesExportService9 = new List<Module>();
            modulesExportService9.Add(new Module() { ModuleType = ModulTypes.EXPORTSERVICE, MajorVersion = 9 });
            exportservice91.Modules = modulesExportService9;

            DirectoryContent exportservice9Content = new DirectoryContent();

            List<FileDescription> exportservice9Files = new List<FileDescription>();

            FileDescription exportservice9File = new FileDescription();
            exportservice9File.LocalFileName = "*.*";
            exportservice9File.RemoteFilename = "*.*";
            exportservice9Files.Add(exportservice9File);

            exportservice9Content.Files = exportservice9Files;

            List<DirectoryDescription> exportservice9Subs = new List<DirectoryDescription>();

                DirectoryDescription exportservice9Sub = new DirectoryDescription();
                exportservice9Sub.DirectoryName = "KVTG";

                DirectoryContent exportservice9KVTGContent = new DirectoryContent();

                List<FileDescription> exportservice9KVTGFiles = new List<FileDescription>();

                FileDescription exportservice9KVTGFile = new FileDescription();
                exportservice9KVTGFile.LocalFileName = "*.ini";
                exportservice9KVTGFile.RemoteFilename = "*.ini";
                exportservice9KVTGFiles.Add(exportservice9KVTGFile);

                exportservice9KVTGContent.Files = exportservice9KVTGFiles;
                exportservice9Sub.DirectoryContent = exportservice9KVTGContent;

            exportservice9Subs.Add(exportservice9Sub);

                DirectoryDescription exportservice9Sub2 = new DirectoryDescription();
                exportservice9Sub2.DirectoryName = "DataCenter";

                DirectoryContent exportservice9DataCenterContent = new DirectoryContent();

                List<FileDescription> exportservice9DataCenterFiles = new List<FileDescription>();

                FileDescription exportservice9DataCenterFile = new FileDescription();
                exportservice9DataCenterFile.LocalFileName = "*.ini";
                exportservice9DataCenterFile.RemoteFilename = "*.ini";
                exportservice9DataCenterFiles.Add(exportservice9DataCenterFile);

                exportservice9DataCenterContent.Files = exportservice9DataCenterFiles;
                exportservice9Sub2.DirectoryContent = exportservice9DataCenterContent;

            exportservice9Subs.Add(exportservice9Sub2);

            exportservice9Content.SubFolders = exportservice9Subs;

            exportservice9Content.ContainsIdentSpecificSubfolder = true;
            exportservice91.DirectoryContent = exportservice9Content;

            ExportServiceDirectory = exportservice91;

            //Verzeichnis OrderManagerService9
            DirectoryDescription ordermanagerservice91 = new DirectoryDescription();
            ordermanagerservice91.DirectoryName = "OrderManagerService9";
            ordermanagerservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesOrderManagerService9 = new List<Module>();
            modulesOrderManagerService9.Add(new Module() { ModuleType = ModulTypes.ORDERMANAGERSERVICE, MajorVersion = 9 });
            ordermanagerservice91.Modules = modulesOrderManagerService9;

            DirectoryContent ordermanagerservice9Content = new DirectoryContent();

            List<FileDescription> ordermanagerservice9Files = new List<FileDescription>();

            FileDescription ordermanagerservice9File = new FileDescription();
            ordermanagerservice9File.LocalFileName = "*.*";
            ordermanagerservice9File.RemoteFilename = "*.*";
            ordermanagerservice9Files.Add(ordermanagerservice9File);

            ordermanagerservice9Content.Files = ordermanagerservice9Files;
            ordermanagerservice9Content.SubFolders = new List<DirectoryDescription>();
            ordermanagerservice9Content.ContainsIdentSpecificSubfolder = true;
            ordermanagerservice91.DirectoryContent = ordermanagerservice9Content;

            OrderManagerServiceDirectory = ordermanagerservice91;

            //Verzeichnis OrderTreatmentService9
            DirectoryDescription ordertreatmentservice91 = new DirectoryDescription();
            ordertreatmentservice91.DirectoryName = "OrderTreatmentService9";
            ordertreatmentservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesOrderTreatmentService9 = new List<Module>();
            modulesOrderTreatmentService9.Add(new Module() { ModuleType = ModulTypes.ORDERTREATMENTSERVICE, MajorVersion = 9 });
            ordertreatmentservice91.Modules = modulesOrderTreatmentService9;

            DirectoryContent ordertreatmentservice9Content = new DirectoryContent();

            List<FileDescription> ordertreatmentservice9Files = new List<FileDescription>();

            FileDescription ordertreatmentservice9File = new FileDescription();
            ordertreatmentservice9File.LocalFileName = "*.*";
            ordertreatmentservice9File.RemoteFilename = "*.*";
            ordertreatmentservice9Files.Add(ordertreatmentservice9File);

            ordertreatmentservice9Content.Files = ordertreatmentservice9Files;
            ordertreatmentservice9Content.SubFolders = new List<DirectoryDescription>();
            ordertreatmentservice9Content.ContainsIdentSpecificSubfolder = true;
            ordertreatmentservice91.DirectoryContent = ordertreatmentservice9Content;

            OrderTreatmentServiceDirectory = ordertreatmentservice91;

            //Verzeichnis ImportService9
            DirectoryDescription importservice91 = new DirectoryDescription();
            importservice91.DirectoryName = "ImportService9";
            importservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesImportService9 = new List<Module>();
            modulesImportService9.Add(new Module() { ModuleType = ModulTypes.IMPORTSERVICE, MajorVersion = 9 });
            importservice91.Modules = modulesImportService9;

            DirectoryContent importservice9Content = new DirectoryContent();

            List<FileDescription> importservice9Files = new List<FileDescription>();

            FileDescription importservice9File = new FileDescription();
            importservice9File.LocalFileName = "*.*";
            importservice9File.RemoteFilename = "*.*";
            importservice9Files.Add(importservice9File);

            importservice9Content.Files = importservice9Files;
            importservice9Content.SubFolders = new List<DirectoryDescription>();
            importservice9Content.ContainsIdentSpecificSubfolder = true;
            importservice91.DirectoryContent = importservice9Content;

            ImportServiceDirectory = importservice91;

            //Verzeichnis HouseKeeperService9
            DirectoryDescription housekeeperservice91 = new DirectoryDescription();
            housekeeperservice91.DirectoryName = "HouseKeeperService9";
            housekeeperservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesHouseKeeperService9 = new List<Module>();
            modulesHouseKeeperService9.Add(new Module() { ModuleType = ModulTypes.HOUSEKEEPERSERVICE, MajorVersion = 9 });
            housekeeperservice91.Modules = modulesHouseKeeperService9;

            DirectoryContent housekeeperservice9Content = new DirectoryContent();

            List<FileDescription> housekeeperservice9Files = new List<FileDescription>();

            FileDescription housekeeperservice9File = new FileDescription();
            housekeeperservice9File.LocalFileName = "*.*";
            housekeeperservice9File.RemoteFilename = "*.*";
            housekeeperservice9Files.Add(housekeeperservice9File);

            housekeeperservice9Content.Files = housekeeperservice9Files;
            housekeeperservice9Content.SubFolders = new List<DirectoryDescription>();
            housekeeperservice9Content.ContainsIdentSpecificSubfolder = true;
            housekeeperservice91.DirectoryContent = housekeeperservice9Content;

            HouseKeeperServiceDirectory = housekeeperservice91;

            //Directory DataCenterAssembler
            DirectoryDescription datacenterassembler = new DirectoryDescription();
            datacenterassembler.DirectoryName = "DataCenterAssembler";
            datacenterassembler.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesDataCenterAssemblerService = new List<Module>();
            modulesDataCenterAssemblerService.Add(new Module() { ModuleType = ModulTypes.DATACENTERASSEMBLER });
            datacenterassembler.Modules = modulesDataCenterAssemblerService;

            DirectoryContent datacenterassemblerContent = new DirectoryContent();

            List<FileDescription> datacenterassemblerFiles = new List<FileDescription>();

            FileDescription datacenterassemblerFile = new FileDescription();
            datacenterassemblerFile.LocalFileName = "*.*";
            datacenterassemblerFile.RemoteFilename = "*.*";
            datacenterassemblerFiles.Add(datacenterassemblerFile);

            datacenterassemblerContent.Files = datacenterassemblerFiles;
            datacenterassemblerContent.SubFolders = new List<DirectoryDescription>();
            datacenterassemblerContent.ContainsIdentSpecificSubfolder = true;
            datacenterassembler.DirectoryContent = datacenterassemblerContent;

            DataCenterAssemblerDirectory = datacenterassembler;

            //Directory ApplicationStarterSerice
            DirectoryDescription applicationstarterservice91 = new DirectoryDescription();
            applicationstarterservice91.DirectoryName = "ApplicationStarterService9";
            applicationstarterservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesApplicationStarterService = new List<Module>();
            modulesApplicationStarterService.Add(new Module() { ModuleType = ModulTypes.APPLICATIONSTARTERSERVICE, MajorVersion = 9 });
            applicationstarterservice91.Modules = modulesApplicationStarterService;

            DirectoryContent applicationstarterserviceContent = new DirectoryContent();

            List<FileDescription> applicationstarterserviceFiles = new List<FileDescription>();

            FileDescription applicationstarterserviceFile = new FileDescription();
            applicationstarterserviceFile.LocalFileName = "*.*";
            applicationstarterserviceFile.RemoteFilename = "*.*";
            applicationstarterserviceFiles.Add(applicationstarterserviceFile);

            applicationstarterserviceContent.Files = applicationstarterserviceFiles;
            applicationstarterserviceContent.SubFolders = new List<DirectoryDescription>();
            applicationstarterserviceContent.ContainsIdentSpecificSubfolder = true;
            applicationstarterservice91.DirectoryContent = applicationstarterserviceContent;

            ApplicationStarterService9Directory = applicationstarterservice91;

            //Directory ApplicationRemoteControl
            DirectoryDescription applicationremotecontrol91 = new DirectoryDescription();
            applicationremotecontrol91.DirectoryName = "ApplicationRemoteControl9";
            applicationremotecontrol91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesApplicationRemoteControl = new List<Module>();
            modulesApplicationRemoteControl.Add(new Module() { ModuleType = ModulTypes.APPLICATIONREMOTECONTROL, MajorVersion = 9 });
            applicationremotecontrol91.Modules = modulesApplicationRemoteControl;

            DirectoryContent applicationremotecontrolContent = new DirectoryContent();

            List<FileDescription> applicationremotecontrolFiles = new List<FileDescription>();

            FileDescription applicationremotecontrolFile = new FileDescription();
            applicationremotecontrolFile.LocalFileName = "*.*";
            applicationremotecontrolFile.RemoteFilename = "*.*";
            applicationremotecontrolFiles.Add(applicationremotecontrolFile);

            applicationremotecontrolContent.Files = applicationremotecontrolFiles;
            applicationremotecontrolContent.SubFolders = new List<DirectoryDescription>();
            applicationremotecontrolContent.ContainsIdentSpecificSubfolder = true;
            applicationremotecontrol91.DirectoryContent = applicationremotecontrolContent;

            ApplicationRemoteControl9Directory = applicationremotecontrol91;

            //Directory ArchiMedisImportService
            DirectoryDescription archimedisimportservice91 = new DirectoryDescription();
            archimedisimportservice91.DirectoryName = "ArchiMedisImportService9";
            archimedisimportservice91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesArchiMedisImportService = new List<Module>();
            modulesArchiMedisImportService.Add(new Module() { ModuleType = ModulTypes.ARCHIMEDISIMPORTSERVICE, MajorVersion = 9 });
            archimedisimportservice91.Modules = modulesArchiMedisImportService;

            DirectoryContent archimedisimportserviceContent = new DirectoryContent();

            List<FileDescription> archimedisimportserviceFiles = new List<FileDescription>();

            FileDescription archimedisimportserviceFile = new FileDescription();
            archimedisimportserviceFile.LocalFileName = "*.*";
            archimedisimportserviceFile.RemoteFilename = "*.*";
            archimedisimportserviceFiles.Add(archimedisimportserviceFile);

            archimedisimportserviceContent.Files = archimedisimportserviceFiles;
            archimedisimportserviceContent.SubFolders = new List<DirectoryDescription>();
            archimedisimportserviceContent.ContainsIdentSpecificSubfolder = true;
            archimedisimportservice91.DirectoryContent = archimedisimportserviceContent;

            ArchiMedisImportService9Directory = archimedisimportservice91;

            //Verzeichnis StackMonitor9
            DirectoryDescription stackmonitor91 = new DirectoryDescription();
            stackmonitor91.DirectoryName = "StackMonitor9";
            stackmonitor91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesStackMonitor9 = new List<Module>();
            modulesStackMonitor9.Add(new Module() { ModuleType = ModulTypes.STACKMONITOR, MajorVersion = 9 });
            stackmonitor91.Modules = modulesStackMonitor9;

            DirectoryContent stackmonitor9Content = new DirectoryContent();

            List<FileDescription> stackmonitor9Files = new List<FileDescription>();

            FileDescription stackmonitor9File = new FileDescription();
            stackmonitor9File.LocalFileName = "*.*";
            stackmonitor9File.RemoteFilename = "*.*";
            stackmonitor9Files.Add(stackmonitor9File);

            stackmonitor9Content.Files = stackmonitor9Files;
            stackmonitor9Content.SubFolders = new List<DirectoryDescription>();
            stackmonitor9Content.ContainsIdentSpecificSubfolder = true;
            stackmonitor91.DirectoryContent = stackmonitor9Content;

            StackMonitor9Directory = stackmonitor91;

            //Verzeichnis SampleRegister9
            DirectoryDescription sampleregister91 = new DirectoryDescription();
			sampleregister91.DirectoryName = "SampleRegister9";
			sampleregister91.DirectoryType = ConfigDirectoryType.Application;

            List<Module> modulesSampleRegister9 = new List<Module>();
            modulesSampleRegister9.Add(new Module() { ModuleType = ModulTypes.SAMPLEREGISTER, MajorVersion = 9 });
            sampleregister91.Modules = modulesSampleRegister9;

            DirectoryContent sampleregister9Content = new DirectoryContent();

            List<FileDescription> sampleregister9Files = new List<FileDescription>();

            FileDescription sampleregister9File = new FileDescription();
            sampleregister9File.LocalFileName = "*.*";
            sampleregister9File.RemoteFilename = "*.*";
            sampleregister9Files.Add(sampleregister9File);

            sampleregister9Content.Files = sampleregister9Files;

            List<DirectoryDescription> sampleregister9Subs = new List<DirectoryDescription>();

                DirectoryDescription sampleregister9Sub1 = new DirectoryDescription();
                sampleregister9Sub1.DirectoryName = "sounds";
                sampleregister9Sub1.MergeContents = false;

                DirectoryContent sampleregister9Sub1Content = new DirectoryContent();
                List<FileDescription> sampleregister9Sub1ContentFiles = new List<FileDescription>();

                FileDescription sampleregister9Sub1ContentFile = new FileDescription();
                sampleregister9Sub1ContentFile.LocalFileName = "*.wav";
                sampleregister9Sub1ContentFile.RemoteFilename = "*.wav";
                sampleregister9Sub1ContentFiles.Add(sampleregister9Sub1ContentFile);

                sampleregister9Sub1Content.Files = sampleregister9Sub1ContentFiles;
                sampleregister9Sub1.DirectoryContent = sampleregister9Sub1Content;

            sampleregister9Subs.Add(sampleregister9Sub1);

                DirectoryDescription sampleregister9Sub2 = new DirectoryDescription();
                sampleregister9Sub2.DirectoryName = "labels";
                sampleregister9Sub2.MergeContents = false;

                DirectoryContent sampleregister9Sub2Content = new DirectoryContent();
                List<FileDescription> sampleregister9Sub2ContentFiles = new List<FileDescription>();

                FileDescription sampleregister9Sub2ContentFile = new FileDescription();
                sampleregister9Sub2ContentFile.LocalFileName = "*.lbl";
                sampleregister9Sub2ContentFile.RemoteFilename = "*.lbl";
                sampleregister9Sub2ContentFiles.Add(sampleregister9Sub2ContentFile);

                sampleregister9Sub2Content.Files = sampleregister9Sub2ContentFiles;
                sampleregister9Sub2.DirectoryContent = sampleregister9Sub2Content;

            sampleregister9Subs.Add(sampleregister9Sub2);

            sampleregister9Content.SubFolders = sampleregister9Subs;
            sampleregister9Content.ContainsIdentSpecificSubfolder = true;
            sampleregister91.DirectoryContent = sampleregister9Content;

            SampleRegisterDirectory = sampleregister91;

            //root Matrix
            SystemDescription root = new SystemDescription();
            root.DirectoryName = System.IO.Path.GetFileName("C:\\Pelretro");
            root.DirectoryType = Resources.ConfigDirectoryType.Main;

			DatabaseDescription rootDatabase = new DatabaseDescription();
			rootDatabase.DirectoryName = "data";
			rootDatabase.DirectoryType = ConfigDirectoryType.Database;

            List<Database> databases = new List<Database>();
            databases.Add(ScanToolsDb91);
            databases.Add(BaseDb91);

			rootDatabase.Databases = databases;
			root.DatabaseDescription = rootDatabase;

            //Dateitypen
            DirectoryDescription rootDirectories = new DirectoryDescription();
			rootDirectories.DirectoryName = "system";
			rootDirectories.DirectoryType = ConfigDirectoryType.System;

			DirectoryContent rootDirContent = new DirectoryContent();

			List<FileDescription> rootDirFiles = new List<FileDescription>();

			FileDescription rootDirFileDefault = new FileDescription();
			rootDirFileDefault.LocalFileName = "Local.Defaults.ini";
            rootDirFileDefault.RemoteFilename = "Defaults.ini";
			rootDirFiles.Add(rootDirFileDefault);

			FileDescription rootDirFileBeleg = new FileDescription();
			rootDirFileBeleg.LocalFileName = "Local.Belege.ini";
            rootDirFileBeleg.RemoteFilename = "Belege.ini";
			rootDirFiles.Add(rootDirFileBeleg);

			FileDescription rootDirFileBelegXml = new FileDescription();
			rootDirFileBelegXml.LocalFileName = "Local.Belege.xml";
            rootDirFileBelegXml.RemoteFilename = "Belege.xml";
			rootDirFiles.Add(rootDirFileBelegXml);

			FileDescription rootDirFileArtikel = new FileDescription();
            rootDirFileArtikel.LocalFileName = "Local.Products.ini";
            rootDirFileArtikel.RemoteFilename = "Products.ini";
            rootDirFileArtikel.FileType = ConfigFileType.ProtectedFile;
            rootDirFiles.Add(rootDirFileArtikel);

			FileDescription rootDirFileTranslationFields = new FileDescription();
			rootDirFileTranslationFields.LocalFileName = "Local.Translation.FieldNames.ini";
            rootDirFileTranslationFields.RemoteFilename = "Translation.FieldNames.ini";
			rootDirFiles.Add(rootDirFileTranslationFields);

			  FileDescription rootDirFileTranslationUser = new FileDescription();
			  rootDirFileTranslationUser.LocalFileName = "Local.Translation.User.ini";
              rootDirFileTranslationUser.RemoteFilename = "Translation.User.ini";
			  rootDirFiles.Add(rootDirFileTranslationUser);

			FileDescription rootDirFileWordIgnoreDictionary = new FileDescription();
			rootDirFileWordIgnoreDictionary.LocalFileName = "Local.WordIgnoreDictionary.txt";
            rootDirFileWordIgnoreDictionary.RemoteFilename = "WordIgnoreDictionary.txt";
			rootDirFiles.Add(rootDirFileWordIgnoreDictionary);

			FileDescription rootDirFileWordLowerDictionary = new FileDescription();
			rootDirFileWordLowerDictionary.LocalFileName = "Local.WordLowerDictionary.txt";
            rootDirFileWordLowerDictionary.RemoteFilename = "WordLowerDictionary.txt";
			rootDirFiles.Add(rootDirFileWordLowerDictionary);

			FileDescription rootDirFileWordUpperDictionary = new FileDescription();
			rootDirFileWordUpperDictionary.LocalFileName = "Local.WordUpperDictionary.txt";
            rootDirFileWordUpperDictionary.RemoteFilename = "WordUpperDictionary.txt";
			rootDirFiles.Add(rootDirFileWordUpperDictionary);

			rootDirContent.Files = rootDirFiles;

			List<DirectoryDescription> rootDirSubFolders = new List<DirectoryDescription>();
			rootDirSubFolders.Add(ApplicationRemoteControl9Directory);
			rootDirSubFolders.Add(ApplicationStarterService9Directory);
			rootDirSubFolders.Add(FormsDirectory);
			rootDirSubFolders.Add(RulesDirectory);
			rootDirSubFolders.Add(Rules9Directory);
			rootDirSubFolders.Add(DescriptionsDirectory);
			rootDirSubFolders.Add(TemplatesDirectory);
			rootDirSubFolders.Add(KVTGDirectory);
			rootDirSubFolders.Add(ScanDirectory);
			rootDirSubFolders.Add(Scan9Directory);
			rootDirSubFolders.Add(InterpreterDirectory);
			rootDirSubFolders.Add(Interpreter9Directory);
			rootDirSubFolders.Add(VerifyDirectory);
			rootDirSubFolders.Add(Verify9Directory);
			rootDirSubFolders.Add(ServerDirectory);
			rootDirSubFolders.Add(Server9Directory);
			rootDirSubFolders.Add(OrderEntryServiceDirectory);
			rootDirSubFolders.Add(ExportServiceDirectory);
			rootDirSubFolders.Add(ImportServiceDirectory);
			rootDirSubFolders.Add(HouseKeeperServiceDirectory);
			rootDirSubFolders.Add(DataCenterAssemblerDirectory);
            rootDirSubFolders.Add(SampleRegisterDirectory);
            rootDirSubFolders.Add(OrderManagerServiceDirectory);
            rootDirSubFolders.Add(OrderTreatmentServiceDirectory);
            rootDirSubFolders.Add(StackMonitor9Directory);
            rootDirSubFolders.Add(Wizard9Directory);
            rootDirSubFolders.Add(AdminTool9Directory);
            rootDirSubFolders.Add(ArchiMedisImportService9Directory);
            rootDirSubFolders.Add(Tester9Directory);

			rootDirContent.SubFolders = rootDirSubFolders;

			rootDirectories.DirectoryContent = rootDirContent;

			List<DirectoryDescription> rootSubFolders = new List<DirectoryDescription>();
			rootSubFolders.Add(rootDirectories);

			root.DirectoryDescription = rootSubFolders;
            this.root = root;
        }

        #endregion

    }
}
