/*
 * Wraps a licensing client that lives in a separately loaded assembly. Init loads that assembly's
 * bytes, first from QuasaRoDll.ReadAsDefault and otherwise from QuasaRo*.dat files in the startup
 * folder. It then creates C_QuasaRo.C_QuasaRoClientTemp, passing the owner and this wrapper, and
 * keeps the result in _instance. Most public operations forward by name through DoMethod, which
 * picks a public instance method by name and argument count and invokes it by reflection; with no
 * instance they get null back. Static helpers read a one-table XML file and accept it only when
 * its Code row equals a checksum of the other values. CheckCulture and SetOriginalCulture bracket
 * those checks and Activate.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using System.Data;
using System.Text;
using System.Security.Principal;
using System.Management;
using Usd;

namespace C_QuasaRo
{
    public class C_QuasaRoClientPublic : IDisposable
    {
        /// <summary>
        /// Static initializers run once, when the type is first used, so SetOriginalCulture
        /// restores the culture of whichever thread touched the class first, not that of each
        /// caller.
        /// </summary>
        private static CultureInfo _cultureInfoEnvironment = Thread.CurrentThread.CurrentCulture;
        private static CultureInfo _cultureInfoEnvironmentUI = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Set by Init; it stays null when every load attempt fails, and then no instance is
        /// created and no message is shown.
        /// </summary>
        private Assembly _virtualAssembly = null;
        private object _owner = null;
        /// <summary>
        /// Target of every name-based forwarding call; while it is null those calls return null
        /// instead of throwing.
        /// </summary>
        private object _instance = null;
        private string _codes;
        /// <summary>
        /// First non-empty comma-separated entry of _codes, exposed as TCode.
        /// </summary>
        private string _tCode;
        /// <summary>
        /// Stays null unless a non-null URL reaches Init or SetAu; Activate uses it to choose which
        /// argument list to send.
        /// </summary>
        private string _activationUrl = null;

        /// <summary>
        /// Passes a null activation URL, so Activate later sends three arguments unless SetAu
        /// supplies a URL.
        /// </summary>
        public C_QuasaRoClientPublic(object owner, string codes, string purchaseUrl ) : this( owner, codes,  purchaseUrl, null )
        {

        }

        #region C_QuasaRoPublic
        string _companyName = string.Empty;
        string _applicationName = string.Empty;
        string _purchaseUrl = string.Empty;
        public C_QuasaRoClientPublic(object owner, string codes, string purchaseUrl, string activationUrl)
        {

            // Uses the running application's company and product names; callers needing other
            // names can call Init again with them.
            Init(owner, codes, Application.CompanyName, Application.ProductName, purchaseUrl,activationUrl);
        }

        /// <summary>
        /// Physical names because the manufacturer's CD may be distributed with the code and later be
        /// different from the licensed company and application names.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="codes"></param>
        /// <param name="companyName"></param>
        /// <param name="applicationName"></param>
        /// <param name="purchaseUrl"></param>
        public void Init(object owner, string codes, string companyName, string applicationName, string purchaseUrl, string activationUrl)
        {
            _owner = owner;
            _codes = codes;
            // A null argument keeps the URL already stored, so a second Init call never clears a
            // URL set earlier.
            if ( activationUrl != null ) {
                _activationUrl = activationUrl;
            }

            // When codes is null or empty, _tCode keeps its earlier value (null on a new object).
            // Example: ",A1,,B2" splits into {"A1","B2"}, so TCode becomes "A1".
            if (!string.IsNullOrEmpty(_codes))
            {
                string[] arraycodes = _codes.Split(new char[] { ',', }, StringSplitOptions.RemoveEmptyEntries);
                if (arraycodes != null && arraycodes.Length > 0)
                {
                    _tCode = arraycodes[0];
                }
                else
                {
                    // Reached only when codes holds nothing but commas, such as ",,", which splits
                    // into an empty array.
                    _tCode = null;
                }
            }

            _companyName = companyName;
            _applicationName = applicationName;
            _purchaseUrl = purchaseUrl;

            try
            {
                try {
                    // Any load failure is swallowed here; _virtualAssembly then stays null and the
                    // rest of Init is skipped silently.
                    _virtualAssembly = LoadAssemblyTry();
                }
                catch (Exception){
                }

                if (_virtualAssembly != null)
                {
                    Type typeClient = null;
                    try
                    {

                        // Exact, case-sensitive lookup. If it throws, typeClient stays null, and
                        // both creation attempts below fail inside their own catch blocks, which
                        // leads to the message box.
                        typeClient = _virtualAssembly.GetType("C_QuasaRo.C_QuasaRoClientTemp", true, false); ;

                    } catch
                    {
                        
                    }

                    try{
    
                        // _instance is null only on the first Init; a later Init keeps the object
                        // built from the earlier assembly.
                        if (_instance == null) {
                            try {

                                // The client's constructor receives the owner and this wrapper.
                                // Case is ignored when matching the type name.
                                _instance = _virtualAssembly.CreateInstance(typeClient.FullName, true, System.Reflection.BindingFlags.Default, null,
                                            new object[] { _owner, this},
                                                CultureInfo.CurrentCulture, null);

                            }
                            catch {

                            }
                        }

                        // Second attempt, through Activator, made only when the first one produced
                        // nothing.
                        if (_instance == null) {
                            try
                            {
                                _instance = Activator.CreateInstance(typeClient, new object[] { owner, this });
                            }
                            catch
                            {

                            }
                        }

                        // The only message shown when the instance can't be built; load failures
                        // above report nothing.
                        if (_instance == null)
                        {
                            MessageBox.Show("Create instance exception.");
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                
            }
        }

        /// <summary>
        /// Both properties return the static cultures captured at type initialization, not the
        /// thread's current ones.
        /// </summary>
        public CultureInfo CultureInfoEnvironment => _cultureInfoEnvironment;
        public CultureInfo CultureInfoEnvironmentUI => _cultureInfoEnvironmentUI;

        /// <summary>
        /// Undoes CheckCulture. Activate and CheckDataTable call it in finally blocks, so it runs
        /// after success and after failure; its own errors are ignored.
        /// </summary>
        public static void SetOriginalCulture()
        {
            try {
                Thread.CurrentThread.CurrentCulture = _cultureInfoEnvironment;
                Thread.CurrentThread.CurrentUICulture = _cultureInfoEnvironmentUI;
            }
            catch {

            }
        }

        public string TCode
        { 
          get 
          { 
              return _tCode; 
          } 
        }

        public string CompanyName
        {
          get 
          { 
              return _companyName; 
          } 
        }
        public string ApplicationName
        {
          get 
          { 
              return _applicationName; 
          } 
        }
        public string PurchaseUrl
        {
            get
            {
                return _purchaseUrl;
            }
        }
        /// <summary>
        /// Returns whatever name QuasaRoDll gives for this index; Remove uses index 2.
        /// </summary>
        public string GetDefaultFileName( byte index )
        {
            return QuasaRoDll.GetFileName( index );
        }

        public object Owner
        {
            get
            {
                return _owner;
            }
        }

        /// <summary>
        /// The setter lets callers replace the object that all forwarding calls target.
        /// </summary>
        public object Instance
        {
            get
            {
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }


        public string Codes
        {
            get
            {
                return _codes;
            }
        }


        /// <summary>
        /// Returns false when there is no instance, no matching method, a null result or any
        /// exception; a non-bool result makes the cast throw, and that is caught as well.
        /// </summary>
        public bool CopyToRep( string sourcePath )
        {
            bool copied = false;
            try
            {
                object result = null;

                result = DoMethod("CopyToRep", new object[] { sourcePath });

                if (result != null)
                {
                    copied = (bool)result;

                }

            }
            catch
            {
            }
            return copied;
        }

        public void Force( int interval )
        {
            try
            {
                // Failures of the forwarded call are ignored, so callers can't tell whether it
                // ran.
                DoMethod("Force", new object[] { interval });
            }
            catch
            {
            }
        }


        /// <summary>
        /// Compares the thread's culture name case-insensitively with en-US, sk-SK and cs-CZ and
        /// sets both CurrentCulture and CurrentUICulture to the match. Any other culture falls back
        /// to en-US; for example de-DE becomes en-US. Nothing is saved here, so callers rely on
        /// SetOriginalCulture to undo it.
        /// </summary>
        public static void CheckCulture()
        {
            try
            {

                string def = "en-US";
                string[] culs = new string[] { "en-US", "sk-SK", "cs-CZ" };
                string culture = null;
                foreach (string cul in culs)
                {
                    try
                    {
                        if (Thread.CurrentThread.CurrentCulture.Name.ToLower() == cul.ToLower())
                        {
                            culture = cul;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
                if (culture != null)
                {
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                }
                else
                {
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(def);
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(def);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the client's Activate under a supported culture, then runs Check so the client
        /// validates its table. Errors come back as exceptions carrying localized resource
        /// messages, and the culture is restored in every case.
        /// </summary>
        public bool Activate(string key, C_AppInfo.TStatValue statValue, string licensePath)
        {
            bool ret = false;
            try
            {
                ret = false;
                CheckCulture();
                object result = null;
                // DoMethod matches overloads by argument count, so the client needs a
                // four-argument Activate (URL first) or a three-argument one, depending on which
                // path is taken.
                if (!string.IsNullOrEmpty(_activationUrl))
                {
                    result = DoMethod("Activate", new object[] { _activationUrl, key, statValue, licensePath });
                }
                else
                {
                    result = DoMethod("Activate", new object[] { key, statValue, licensePath });
                }

                if (result != null)
                {
                    ret = (bool)result;
                }
                // Runs even when activation returned false; an exception from it goes to the same
                // catch as one from Activate.
                Check();

                return ret;
            }
            catch (Exception exp)
            {
                // Reflection wraps the client's own exception as the inner one, so its ToString
                // text is appended to make the search below see its type name and message.
                string message = exp.Message;

                if (exp.InnerException != null)
                {
                    message += exp.InnerException;
                }


                // Looks for the name followed by a number in parentheses. Example:
                // "...C_ActivationException (4)..." gives codeStr "4", which maps to
                // TooManyActivatedLicenses; 5 maps to ActivationNotEnabled.
                var exceptionName = "C_ActivationException";
                var ix = message.IndexOf(exceptionName, StringComparison.CurrentCultureIgnoreCase);

                if (ix >= 0)
                {
                    var begin = message.IndexOf('(', ix);
                    var end = message.IndexOf(')', begin);
                    var codeStr = message.Substring(begin + 1, end - begin - 1);
                    int code = 0;

                    if (int.TryParse(codeStr, out code))
                    {
                        switch (code)
                        {
                            case 4:
                                throw new Exception(global::C_QuasaRoPublic.Properties.Resources.TooManyActivatedLicenses);
                            case 5:
                                throw new Exception(global::C_QuasaRoPublic.Properties.Resources.ActivationNotEnabled);
                        }
                    }
                }

                // Any other number, text that doesn't parse, or a message without the name ends
                // here, with the original exception kept as the inner one.
                throw new Exception(global::C_QuasaRoPublic.Properties.Resources.ActivationExeption, exp);

            }
            finally
            {
                SetOriginalCulture();
            }
        }

        /// <summary>
        /// Joins the Value of every row whose Name isn't "code" (any case), in row order. It then
        /// adds each character's low byte times a weight plus 85, with the weight starting at 11
        /// and rising by one per character. Example: "AB" gives 65*11+85 = 800 plus 66*12+85 = 877,
        /// so 1677. Any exception, such as a null table or a missing column, makes it return -1.
        /// </summary>
        public static long CheckDataTable(DataTable tab)
        {
            long checksum = 0;
            try
            {

                CheckCulture();
                string source = string.Empty;
                foreach (System.Data.DataRow row in tab.Rows)
                {
                    if (row["Name"].ToString().ToLower() != "code")
                    {
                        source += row["value"].ToString();
                    }
                }

                // The weight is a byte, so after 255 it wraps to 0 and counts up again.
                byte i = 11;
                foreach (char ch in source)
                {
                    checksum += (byte)ch * i + 85;
                    i++;
                }

            }
            catch
            {
                checksum = -1;
            }
            finally
            {
                SetOriginalCulture();
            }
            return checksum;
        }


        /// <summary>
        /// DTD processing is prohibited and no resolver is set, so the reader loads no external
        /// content. It returns null on any error and whenever the file yields anything other than
        /// exactly one table.
        /// </summary>
        public static DataTable LoadXmlFile(string path)
        {
            DataTable dt = null;
            try
            {
                DataSet ds = new DataSet("DATASET");
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(path, settings))
                {
                    ds.ReadXml(reader);
                }
                if (ds != null && ds.Tables.Count == 1)
                {
                    dt = ds.Tables[0];
                }
            }
            catch
            {
            }
            return dt;
        }

        public static DataTable ReadValidTable(string path)
        {
            // Combines loading and validation; it returns null for unreadable, multi-table or
            // checksum-failing files alike.
            DataTable dt = LoadXmlFile( path );
            if (IsTableValid(dt))
            {
                return dt;
            }
            return null;
        }

        /// <summary>
        /// Needs exactly one row matching Name='Code'. Its Value must parse as a long equal to
        /// CheckDataTable's result for the same table. A null table, duplicate Code rows or
        /// non-numeric text all give false.
        /// </summary>
        public static bool IsTableValid(DataTable tab)
        {
            bool res = false;
            try
            {
                // Fixes a known culture before long.Parse; CheckDataTable, called next, restores
                // the captured culture in its finally block.
                CheckCulture();
                DataRow[] codeRows = tab.Select("Name='Code'");
                if (codeRows != null && codeRows.Length == 1)
                {
                    long codeValue = long.Parse(codeRows[0]["Value"].ToString());
                    res = (codeValue == CheckDataTable(tab));
                }
            }
            catch
            {
            }
            return res;
        }

        /// <summary>
        /// Subtracts a running shift from each byte, wrapping modulo 256. The shift starts at 37
        /// and grows by 31+n after the nth byte: the first byte uses 37, the second 69 (37+32), the
        /// third 102 (69+33). Null input gives null.
        /// </summary>
        protected byte[] DecodeBytes(byte[] source)
        {
            byte[] bytes = null;
            if (source != null)
            {
                bytes = new byte[source.Length];
                int i = 0;
                byte shift = 37;
                foreach (byte b in source)
                {
                    bytes[i] = (byte)(b - shift);
                    i++;
                    shift += (byte)(31 + i);
                }

            }
            return bytes;
        }

        public byte[] Decode(byte[] source, byte circle = 17)
        {
            // Forwards to QuasaRoDll.Decode; LoadAssembly(string) relies on the default circle
            // value of 17.
            return QuasaRoDll.Decode(source, circle);
        }

        public byte[] ReadDefault()
        {
            // The default data goes through DecodeBytes only, while .dat files pass through Decode
            // first as well.
            return DecodeBytes(QuasaRoDll.ReadAsDefault());
        }

        /// <summary>
        /// Tries the default data first; if that throws or yields null, it scans the startup folder
        /// for QuasaRo*.dat in the order Directory.GetFiles returns them. The first file that loads
        /// wins. An exception from any file leaves the loop through the outer catch, so files after
        /// it aren't tried.
        /// </summary>
        protected Assembly LoadAssemblyTry()
        {
            Assembly asm = null;
            try {
                asm = LoadAssemblyDefault();
            } catch { 
            }

            try
            {
                if (asm == null)
                {
                    string[] datFiles = Directory.GetFiles(Application.StartupPath, "QuasaRo*.dat");
                    foreach (string datFile in datFiles)
                    {
                        asm = LoadAssembly(datFile);
                        if (asm != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch 
            { 
            }
            return asm;
        }

        public Assembly LoadAssemblyDefault()
        {
            return LoadAssembly(ReadDefault());            
        }

        public Assembly LoadAssembly(byte[] assemblyBytes)
        {
            return Assembly.Load(assemblyBytes);
        }

        /// <summary>
        /// Virtual, so a subclass can replace file loading. Decode runs before DecodeBytes, and
        /// swapping the two steps would produce different bytes.
        /// </summary>
        public virtual Assembly LoadAssembly(string path)
        {
            byte[] bytes1 = LoadAssemblyBytes(path);
            byte[] bytes2 = Decode(bytes1);
            byte[] assemblyBytes = DecodeBytes(bytes2);
            Assembly assembly = Assembly.Load(assemblyBytes);
            return assembly;
        }
        protected byte[] LoadAssemblyBytes(string path)
        {
            MemoryStream ms = new MemoryStream();
            using (FileStream fs = File.OpenRead(path))
            {
                // After SetLength the buffer holds the file's size and the position stays 0, so
                // one Read fills it from the start and the second Read copies from offset 0.
                ms.SetLength(fs.Length);
                fs.Read(ms.GetBuffer(), 0, (int)fs.Length);
                fs.Close();
            }
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, (int)ms.Length);
            ms.Close();
            return bytes;
        }

        // Implement delegate to search criteria
        // objMemberInfo is the member in the classImplementing the MemberInfo
        //     member you are trying to match
        // objSearch this parameter can be whatever you define it to be based
        //     on the value passed in the FindMembers method
        public bool DelegateToSearchCriteria(MemberInfo objMemberInfo, Object objSearch)
        {
            // Compare the name
            if (objMemberInfo.Name.ToString() == ( objSearch.ToString()) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every forwarding call first passes the current tick count and 1 to QuasaRoDll.SetTick,
        /// then targets _instance.
        /// </summary>
        public object DoMethod(string methodName, params object[] parameters)
        {
            QuasaRoDll.SetTick(DateTime.Now.Ticks, 1);

            return DoMethod(_instance, methodName, parameters);
        }

        public object DoMethod(Assembly assembly, string methodName, object[] parameters)
        {
            return DoMethod(assembly, methodName, parameters, null);
        }

        /// <summary>
        /// Tries each exported type in turn, creating an instance with constructorParameters (null
        /// asks for a parameterless constructor), and stops at the first type whose method is
        /// found. If a type can't be built, or its method throws, the catch moves on to the next
        /// type. The result is null when no type matches.
        /// </summary>
        public object DoMethod(Assembly assembly, string methodName, object[] parameters, object[] constructorParameters)
       {
            object outParameter = null;

            Type[] types = assembly.GetExportedTypes();
            foreach (Type type in types)
            {
                try
                {
                    object instance = assembly.CreateInstance(type.FullName, true, System.Reflection.BindingFlags.Default, null,
                                        constructorParameters,
                                        CultureInfo.CurrentCulture, null);
                    bool found = false;
                    outParameter = DoMethod(instance, methodName, parameters, out found);
                    if (found)
                    {
                        break;
                    }
                }
                catch
                {
                }
            }


            return outParameter;
        }

        public object DoMethod(object instance, string methodName, object[] parameters)
        {
            bool foundMethod = false;
            return DoMethod(instance, methodName, parameters, out foundMethod);
        }

        /// <summary>
        /// Considers public instance methods, inherited ones included, whose name matches exactly
        /// and whose parameter count equals the argument count. If every non-null argument's
        /// runtime type is exactly the declared type, the method is invoked and its exceptions
        /// propagate. Otherwise it is invoked anyway, and a failure moves on to the next overload.
        /// Example: SetOwner with a Form argument against an object parameter takes the second path
        /// and succeeds.
        /// </summary>
        public object DoMethod(object instance, string methodName, object[] parameters, out bool foundMethod)
        {
            foundMethod = false;
            object outParameter = null;
            if (instance == null)
            {
                return outParameter;
            }
            Type type = instance.GetType();

            // Search for the specified member and return the results in an Array object
            MemberInfo[] objMemberInfo = type.FindMembers(MemberTypes.Method,
                                                          BindingFlags.Instance | BindingFlags.Public,
                                                          new MemberFilter(DelegateToSearchCriteria),
                                                          methodName);

            foreach (var mi in objMemberInfo)
            {
                if (mi.Name == methodName)
                {
                    MethodInfo helloMethod = mi as MethodInfo;
                    if (helloMethod != null)
                    {
                        ParameterInfo[] pars = helloMethod.GetParameters();
                        if (parameters == null)
                        {
                            // A null argument array is treated as empty, so only parameterless
                            // overloads can match.
                            parameters = new object[0];
                        }
                        if (pars.Length == parameters.Length)
                        {
                            bool typeDiffer = false;
                            for (int i = 0; i < pars.Length; i++)
                            {
                                // A null argument never counts as a mismatch, whatever the
                                // parameter type.
                                if (parameters[i] != null
                                    && pars[i].ParameterType != parameters[i].GetType())
                                {
                                    typeDiffer = true;
                                }
                            }
                            if (!typeDiffer)
                            {
                                // Jinak to nechci aby se provedla tato metoda az v dalsim cyklu na spravnem typu
                                // a spravne tedy vratila vysledek
                                foundMethod = true;

                                try
                                {
                                    outParameter = helloMethod.Invoke(instance, parameters);
                                }
                                catch
                                {
                                    // Exceptions thrown inside the target method arrive wrapped in
                                    // a TargetInvocationException; Activate depends on this to
                                    // read the inner message.
                                    throw;
                                }

                                break;
                            }
                            else
                            {
                                try
                                {
                                    // Here any failure is swallowed, including one raised by the
                                    // method itself, and foundMethod stays false unless the call
                                    // returns.
                                    outParameter = helloMethod.Invoke(instance, parameters);
                                    foundMethod = true;
                                }
                                catch
                                {
                                    // zkousime dalsi metodu pokud neni nalezena
                                    continue;
                                }

                                break;
                            }
                        }

                    }
                }
            }

            return outParameter;
        }

        /// <summary>
        /// Neopusta file otevreny
        /// </summary>
        /// <param name="destPath"></param>
        /// <param name="bytesToSave"></param>
        public static void SaveBytes(string destPath, byte[] bytesToSave)
        {
            // FileMode.Create replaces an existing file's contents.
            FileStream fs = new FileStream(destPath, FileMode.Create);
            fs.Write(bytesToSave, 0, bytesToSave.Length);
            fs.Close();
        }

        public DataTable DoValidTable()
        {
            // Unlike CopyToRep, these forwarding methods catch nothing: exceptions from the
            // client, or a result of the wrong type for the cast, reach the caller. With no
            // instance they return null.
            return (DataTable)DoMethod("DoValidTable", new object[] { });
        }

        public string EncodeString(string source)
        {
            return (string)DoMethod("EncodeString", new object[] { source });
        }
        public string EncodeString(string source, int len)
        {
            return (string)DoMethod("EncodeString", new object[] { source, len });
        }
        public string EncodeString(string source, string password)
        {
            return (string)DoMethod("EncodeString", new object[] { source, password });
        }

        public string DecodeString(string source)
        {
            return (string)DoMethod("DecodeString", new object[] { source });
        }

        public void SetOwner( Object owner )
        {
            DoMethod("SetOwner", new object[] { owner });
        }

        public string EncodeKey(string key)
        {
            return EncodeKey(key, System.Text.Encoding.UTF8, 16);
        }
        /// <summary>
        /// Adds shift and subtracts circle from each encoded byte, modulo 256, and writes two
        /// upper-case hex digits per byte. Circle starts at 17 and drops by one per byte. Example
        /// with shift 16: "AB" gives 65+16-17 = 64 ("40") and 66+16-16 = 66 ("42"), so "4042".
        /// </summary>
        public string EncodeKey(string key, Encoding encoding, byte shift)
        {
            string encoded = string.Empty;
            byte[] bytes = encoding.GetBytes(key);

            StringBuilder builder = new StringBuilder(bytes.Length * 2);
            byte circle = 17;
            foreach (byte chr in bytes)
            {
                builder.AppendFormat("{0:x2}", (byte)(chr + shift - circle));
                circle--;
            }
            return builder.ToString().ToUpper();
        }

        public string DecodeKey(string key)
        {
            return DecodeKey(key, System.Text.Encoding.UTF8, 16);
        }

        /// <summary>
        /// Reverses EncodeKey with the same shift and circle sequence: "40" gives 64-16+17 = 65,
        /// which is "A". A trailing odd character is ignored, and a non-hex pair throws
        /// FormatException to the caller.
        /// </summary>
        public string DecodeKey(string key, Encoding encoding, byte shift)
        {

            string decoded = string.Empty;
            
            byte circle = 17;
         

            int length = key.Length;
            byte[] bytes = new byte[length / 2];
            int keyIndex = 0;
            for (int i = 0; i < length / 2; i++)
            {
                // keyIndex rises by two per loop, so pair i starts at character 2*i.
                var b = byte.Parse(key.Substring(keyIndex, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                bytes[i] = (byte)(b - shift + circle);
                keyIndex++;
                keyIndex++;
                circle--;
            }
            decoded = encoding.GetString(bytes);
         

            return decoded;
        }

        /// <summary>
        /// Asks the Owner object, not the client, for GetStartList, then passes that string to the
        /// client's GetStart. A missing method, a null result or a wrong type makes the cast or
        /// unboxing throw, and the method returns DateTime.MinValue.
        /// </summary>
        public DateTime GetStart()
        {
            DateTime dt = DateTime.MinValue;
            try
            {
                string sstrt = (string)DoMethod(Owner, "GetStartList", new object[] { });
                dt = (DateTime)DoMethod("GetStart", new object[] { sstrt });
            }
            catch
            {
            }
            return dt;
        }

        #region IDisposable Members

        /// <summary>
        /// doporuceny vzor
        /// </summary>
        public void Dispose()
        {
            // 1. true: explicitni volani, dealokujeme managed(nutno vsechny field zalohovat) i unmanaged
            Dispose(true);
        }

        /// <summary>
        /// Only suppresses finalization for Instance and this object; Instance is not disposed and
        /// stays assigned.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                if (this.Instance != null)
                {
                    GC.SuppressFinalize(Instance);
                }

                GC.SuppressFinalize(this);  // nemuseli jsme spoustet finalizer
            }
        }
        #endregion

        public void Check()
        {
            // The table returned by the client is discarded; exceptions propagate to the caller.
            DoMethod("DoValidTable", new object[] { });
        }
        /// <summary>
        /// Deletes the file QuasaRoDll names for index 2 and then revalidates. Errors from either
        /// step, Check included, appear in a message box instead of being thrown.
        /// </summary>
        public void Remove()
        {
            try
            {
                if (File.Exists(GetDefaultFileName(2)))
                {
                    File.Delete(GetDefaultFileName(2));
                    Check();
                }
            }
            catch ( Exception e )
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns whatever Init or SetAu stored last, possibly null.
        /// </summary>
        public string AcivationUrl
        {
            get { return _activationUrl; }
        }

        /// <summary>
        /// A null or empty value makes Activate send three arguments instead of four.
        /// </summary>
        public void SetAu(string au )
        {
            _activationUrl = au;
        }
        /// <summary>
        /// Same failure handling as CopyToRep: any problem yields false.
        /// </summary>
        public bool Test()
        {
            bool ret = false;
            try
            {
                object result = null;

                result = DoMethod("Test", new object[] { });

                if (result != null)
                {
                    ret = (bool)result;

                }

            }
            catch
            {
            }
            return ret;
        }
    }
}
#endregion
