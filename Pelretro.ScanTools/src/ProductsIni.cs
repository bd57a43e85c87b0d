/*
 * Reads a products ini file through the ParamListIni base and exposes two sections, Mandatory and
 * Forbidden. Each section has a Count key plus per-product keys named "<id>.<field>". The
 * constructor builds both section facades with a back-reference to this object, and they read
 * Parameters on every access, so nothing is cached. An indexer returns a fresh
 * ProductsDescription, which formats its key from the id and falls back to a default when the key
 * is absent. Each section's Enumerator walks ids 1 through Count by calling back into that
 * section's indexer.
 */
using System;
using Pelretro.Config;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Pelretro.Messaging;
using Pelretro;


namespace Pelretro.ScanTools
{
    using Pelretro.ScanTools.Parameter;

    public class ProductsIni : ParamListIni
    {
        /// <summary>
        /// Facade over the Mandatory section that keeps no data of its own, only the owning
        /// ProductsIni.
        /// </summary>
        public class MandatorySection : IEnumerable
        {
            private ProductsIni productsIni;

            public MandatorySection(ProductsIni Products)
            {
                productsIni = Products;
            }


            /// <summary>
            /// Builds a new descriptor on each call without checking id against Count; keys that
            /// are absent simply yield the property defaults.
            /// </summary>
            public ProductsDescription this[int id]
            {
                get
                {
                    return new ProductsDescription(productsIni, id);
                }
            }

            public int Count
            {
                get
                {
                    int n;
                    // Any exception while fetching or converting the Count parameter is swallowed
                    // and the count reads as 0, so enumeration then yields nothing.
                    try
                    {
                        n = (int)productsIni.Parameters.GetParameter("Mandatory", "Count").GetParamValueFromString(Belege.ParamList[0]);
                    }
                    catch { n = 0; }
                    return n;
                }
                set
                {
                    // Writes through SetParamValue. The getter reads the value back from
                    // Parameters, so there is no local copy to keep in sync.
                    productsIni.Parameters.SetParamValue("Mandatory", "Count", value);
                }
            }

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Each call creates an independent Enumerator bound to the owning ProductsIni rather
            /// than to this section, which reaches the section again through the ProductsIni's
            /// mandatory field.
            /// </summary>
            protected IEnumerator GetEnumerator()
            {
                return new Enumerator(productsIni);
            }

            #endregion

            /// <summary>
            /// Descriptor for a mandatory product.
            /// </summary>
            public class ProductsDescription
            {
                private int id;
                private ProductsIni productsIni;

                public ProductsDescription(ProductsIni Products, int ID)
                {
                    this.id = ID;
                    this.productsIni = Products;
                }

                /// <summary>
                /// Formats the key from paramName and the id, so "{0}.Publisher" with ID 3 becomes
                /// "3.Publisher", then looks it up in the Mandatory section. Returns defaultValue
                /// when GetParameter returns null. The callers cast the result to string, so a
                /// stored value must be a string.
                /// </summary>
                private object getProductParam(string paramName, int ID, object defaultValue)
                {
                    ParamDef param = this.productsIni.Parameters.GetParameter("Mandatory", string.Format(paramName, ID));
                    if (param == null)
                        return defaultValue;
                    return param.ParamValue;
                }

                public string ProductName
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ProductName", this.id, string.Empty);
                    }
                }

                public string Publisher
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Publisher", this.id, string.Empty);
                    }
                }

                public string Version
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Version", this.id, string.Empty);
                    }
                }

                public string PackageCode
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.PackageCode", this.id, string.Empty);
                    }
                }

                public string ReleaseDate
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ReleaseDate", this.id, string.Empty);
                    }
                }

                public string ModuleVersion
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ModuleVersion", this.id, string.Empty);
                    }
                }

                public string Language
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Language", this.id, string.Empty);
                    }
                }

                public Products.Architectures Architecture
                {
                    get
                    {
                        // The text is lowercased before Enum.IsDefined, which compares member
                        // names case-sensitively. A missing key gives the empty string, which
                        // names no member, so the result falls back to any, as does any other
                        // unrecognised text.
                        string s = ((string)this.getProductParam("{0}.Architecture", this.id, string.Empty)).ToLower();
                        if (Enum.IsDefined(typeof(Products.Architectures), s))
                            return (Products.Architectures)Enum.Parse(typeof(Products.Architectures), s);
                        else
                            return (Products.Architectures)Enum.Parse(typeof(Products.Architectures), Products.Architectures.any.ToString());
                    }
                }
            }

            /// <summary>
            /// interne Enumerator-Klasse für Zugriffe auf die Produkte
            /// </summary>
            public class Enumerator : IEnumerator
            {
                private ProductsIni productsIni;
                /// <summary>
                /// Starts at 0, before the first product; product ids are 1-based.
                /// </summary>
                private int cursor;

                public Enumerator(ProductsIni productsIni)
                {
                    try
                    {
                        this.productsIni = productsIni;
                    }
                    catch (Exception ex)
                    {
                        EM_Exception.Rethrow(ex);
                    }
                }

                void IEnumerator.Reset()
                {
                    Reset();
                }

                public void Reset()
                {
                    cursor = 0;
                }

                bool IEnumerator.MoveNext()
                {
                    return MoveNext();
                }

                /// <summary>
                /// Advances only while cursor is within Count, then reports whether it is still in
                /// range. With Count 2 the calls go 0→1 true, 1→2 true, 2→3 false, and later calls
                /// stay at 3 and keep returning false. Count is re-read from Parameters on every
                /// call.
                /// </summary>
                protected bool MoveNext()
                {
                    if (cursor <= productsIni.mandatory.Count) { cursor += 1; }
                    return cursor <= productsIni.mandatory.Count;
                }

                object IEnumerator.Current
                {
                    get { return Current; }
                }

                protected object Current
                {
                    get
                    {
                        // Throws for a negative cursor or one past Count, which is the state after
                        // MoveNext has returned false. Otherwise it returns a fresh descriptor
                        // from the section's indexer.
                        if (cursor < 0 || cursor > productsIni.mandatory.Count)
                            throw new System.InvalidOperationException();

                        return this.productsIni.mandatory[cursor];
                    }
                }
            }
        }

        /// <summary>
        /// Same structure as MandatorySection but bound to the Forbidden section, so its Count and
        /// product keys come from there; here GetEnumerator is public and the Enumerator's Reset is
        /// protected.
        /// </summary>
        public class ForbiddenSection : IEnumerable
        {
            private ProductsIni productsIni;

            public ForbiddenSection(ProductsIni Products)
            {
                productsIni = Products;
            }


            public ProductsDescription this[int id]
            {
                get
                {
                    return new ProductsDescription(productsIni, id);
                }
            }

            public int Count
            {
                get
                {
                    int n;
                    // As in the mandatory section, any failure reading Count is swallowed and
                    // yields 0.
                    try
                    {
                        n = (int)productsIni.Parameters.GetParameter("Forbidden", "Count").GetParamValueFromString(Belege.ParamList[0]);
                    }
                    catch { n = 0; }
                    return n;
                }
                set
                {
                    productsIni.Parameters.SetParamValue("Forbidden", "Count", value);
                }
            }

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public IEnumerator GetEnumerator()
            {
                return new Enumerator(productsIni);
            }

            #endregion

            /// <summary>
            /// Descriptor for a forbidden product.
            /// </summary>
            public class ProductsDescription
            {
                private int id;
                private ProductsIni productsIni;

                public ProductsDescription(ProductsIni Products, int ID)
                {
                    this.id = ID;
                    this.productsIni = Products;
                }

                private object getProductParam(string paramName, int ID, object defaultValue)
                {
                    // Same lookup as the mandatory descriptor but in the Forbidden section; id 1
                    // with "{0}.ProductName" reads "1.ProductName" from there.
                    ParamDef param = this.productsIni.Parameters.GetParameter("Forbidden", string.Format(paramName, ID));
                    if (param == null)
                        return defaultValue;
                    return param.ParamValue;
                }

                public string ProductName
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ProductName", this.id, string.Empty);
                    }
                }

                public string Publisher
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Publisher", this.id, string.Empty);
                    }
                }

                public string Version
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Version", this.id, string.Empty);
                    }
                }

                public string PackageCode
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.PackageCode", this.id, string.Empty);
                    }
                }

                public string ReleaseDate
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ReleaseDate", this.id, string.Empty);
                    }
                }

                public string ModuleVersion
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.ModuleVersion", this.id, string.Empty);
                    }
                }

                public string Language
                {
                    get
                    {
                        return (string)this.getProductParam("{0}.Language", this.id, string.Empty);
                    }
                }

                public Products.Architectures Architecture
                {
                    get
                    {
                        string s = ((string)this.getProductParam("{0}.Architecture", this.id, string.Empty)).ToLower();
                        if (Enum.IsDefined(typeof(Products.Architectures), s))
                            return (Products.Architectures)Enum.Parse(typeof(Products.Architectures), s);
                        else
                            return (Products.Architectures)Enum.Parse(typeof(Products.Architectures), Products.Architectures.any.ToString());
                    }
                }
            }

            /// <summary>
            /// interne Enumerator-Klasse für Zugriffe auf die Produkte
            /// </summary>
            public class Enumerator : IEnumerator
            {
                private ProductsIni productsIni;
                private int cursor;

                public Enumerator(ProductsIni productsIni)
                {
                    try
                    {
                        this.productsIni = productsIni;
                    }
                    catch (Exception ex)
                    {
                        EM_Exception.Rethrow(ex);
                    }
                }

                void IEnumerator.Reset()
                {
                    Reset();
                }

                protected void Reset()
                {
                    cursor = 0;
                }

                bool IEnumerator.MoveNext()
                {
                    return MoveNext();
                }

                protected bool MoveNext()
                {
                    // Bounded by forbidden.Count, the Forbidden section's count, and follows the
                    // same 1-based sequence as the mandatory enumerator.
                    if (cursor <= productsIni.forbidden.Count) { cursor += 1; }
                    return cursor <= productsIni.forbidden.Count;
                }

                object IEnumerator.Current
                {
                    get { return Current; }
                }

                protected object Current
                {
                    get
                    {
                        if (cursor < 0 || cursor > productsIni.forbidden.Count)
                            throw new System.InvalidOperationException();

                        return this.productsIni.forbidden[cursor];
                    }
                }
            }
        }

        /// <summary>
        /// Both fields are created once in the constructor. The enumerators reach Count and the
        /// items through these fields, so replacing one through its property setter changes what
        /// later enumerations see.
        /// </summary>
        private MandatorySection mandatory;
        private ForbiddenSection forbidden;

        public string System_Version
        {
            // Reads the Version key of the Version section directly, with no null fallback, and
            // casts it to string.
            get { return (string)this.Parameters.GetParameter("Version", "Version").ParamValue; }
            set { this.Parameters.SetParamValue("Version", "Version", value); }
        }

        public string System_VersionDate
        {
            get { return (string)this.Parameters.GetParameter("Version", "VersionDate").ParamValue; }
            set { this.Parameters.SetParamValue("Version", "VersionDate", value); }
        }

        public MandatorySection Mandatory
        {
            get
            {
                return mandatory;
            }
            set
            {
                mandatory = value;
            }
        }

        public ForbiddenSection Forbidden
        {
            get
            {
                return forbidden;
            }
            set
            {
                forbidden = value;
            }
        }

        /// <summary>
        /// Overrides the base hook with the parameter list of a freshly built Parameter.Products
        /// template.
        /// </summary>
        protected override ParamList getDefaultParamList()
        {
            return (new Pelretro.ScanTools.Parameter.Products()).ParamList;
        }

        /// <summary>
        /// The sections are created after the base constructor has run, each holding this instance.
        /// They read Parameters lazily, so they see whatever the base loaded.
        /// </summary>
        public ProductsIni(ConfigFileTree ConfigFileTree, string FileName)
            : base(ConfigFileTree, false, FileName)
        {
            this.mandatory = new MandatorySection(this);
            this.forbidden = new ForbiddenSection(this);
        }
    }
}
