using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Componente para controlar la lectura del canal Adwords.
    /// </summary>
    public class C_Adwords : System.ComponentModel.Component
    {
        private bool _enabled;
        private C_QuasaRo.C_AppInfo.TStatValue _statValue;
        private bool _adwordsReady;
        private DataSet _dsAdwords;
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAdwords;
        public System.Windows.Forms.Timer timerCheck;
        System.Random random = new System.Random();

        /// <summary>
        /// Constructor por omisión.
        /// </summary>
        public C_Adwords()
        {
            InitializeComponent();
            Enabled = true;
        }

        /// <summary>
        /// Constructor con contenedor.
        /// </summary>
        /// <param name="container"></param>
        public C_Adwords(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Obtiene o establece el código del mensaje pulicitario actula (no obligatorio).
        /// </summary>
        public C_QuasaRo.C_AppInfo.TStatValue StatValue
        {
            get { return _statValue; }
            set { _statValue = value; }
        }

        /// <summary>
        /// Indica si está activado el timer de lectura de la información pulicitaria. Este timer está activo de forma perpetua para actualizar los datos.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                timerCheck.Interval = random.Next(900000, 7200000);
                timerCheck.Enabled = value;
            }
        }

        private void timerCheck_Tick(object sender, EventArgs e)
        {
            timerCheck.Enabled = false;
            CheckAdwordsAsyn();
        }

        /// <summary>
        /// Lee en background la información publicitaria.
        /// Esto significa que realiza la actualización sin congelar el formulario.
        /// </summary>
        public void CheckAdwordsAsyn()
        {
            _adwordsReady = false;
            C_AdwordsData adwordsData = new C_AdwordsData(_statValue);
            backgroundWorkerAdwords.RunWorkerAsync(adwordsData);
        }

        /// <summary>
        /// Lee la información que será mostrada en el formulario Adwords sincronizado.
        /// Esto significa que congele el form esperando que termine la operación.
        /// </summary>
        /// <param name="synchronize">Indica si queremos volcar, si no hay mensajes mostrados, los datos obtenidos del servidor.
        /// Si es falso a nivel local se buscarán los datos si se encuentran se mostrarán pero no se obtendrán del servidor.</param>
        public void CheckAdwordsSyn(bool synchronize)
        {
            _adwordsReady = false;
            C_AdwordsData adwordsData = new C_AdwordsData(_statValue);
            CheckAdwords(adwordsData, synchronize);
            _adwordsReady = adwordsData.AdwordsOk;
            _dsAdwords = adwordsData.DsAdwords;
        }

        /// <summary>
        /// Comprueba si existe web service de publiciidad, si no busca en la versión local.
        /// Si vale la pena a nivel local, comprueba si el web service tiene algo nuevo.
        /// </summary>
        /// <param name="synchronize">Indica si queremos volcar, si no hay mensajes mostrados, los datos obtenidos del servidor.
        /// Si es falso a nivel local se buscarán los datos si se encuentran se mostrarán pero no se obtendrán del servidor.</param>
        private void CheckAdwords(C_AdwordsData adwordsData, bool synchronize)
        {
            try
            {
                string adwordsPath = null;
                if (adwordsData.StatValue != null)
                {
                    adwordsPath = Path.GetTempPath() + "EvraLia\\Adwords\\" + _statValue.Code;

                    if (synchronize)
                    {
                        // Sólo tengo un dataset en el caso de que la conectividad esté activada.                            
                        C_QuasaRoPublic.WebServiceLicense.WebServiceLicense ws = new C_QuasaRoPublic.WebServiceLicense.WebServiceLicense();
                        ws.Timeout = 200000;
                        string dataStr = adwordsData.StatValue.ToXmlString();
                        string dataEncrypt = UfEncodeStrLen(dataStr, 32);
                        adwordsData.DsAdwords = ws.GetAdwordsInfo(dataEncrypt);

                        if (adwordsData.DsAdwords != null)
                        {
                            Directory.CreateDirectory(adwordsPath);
                            adwordsData.DsAdwords.WriteXml(adwordsPath + "\\Adwords.XML");
                            adwordsData.AdwordsOk = SynchronizeAdwords(adwordsData.DsAdwords, adwordsPath, synchronize);
                        }
                    }
                    else
                    {
                        // En el caso de no estar activada descargamos local.
                        adwordsData.DsAdwords = new DataSet("DATASET");
                        adwordsData.DsAdwords.ReadXml(adwordsPath + "\\Adwords.XML");
                        adwordsData.AdwordsOk = SynchronizeAdwords(adwordsData.DsAdwords, adwordsPath, synchronize);
                    }
                }
            }
            catch
            {
                _adwordsReady = false;
            }
        }

        /// <summary>
        /// Sincroniza los mensajes publicitarios. En caso de que haya mensajes que sean
        /// pertinentes y los archivos que se detallen estén mal o no estén actualizados
        /// se actualizarán según el parámetro synchronize.
        /// </summary>
        /// <param name="dsAdwords">Dataset, información publicitaria.</param>
        /// <param name="adwordsPath">Path, donde guardaremos/buscaremos la información publicitaria.</param>
        /// <param name="synchronize">Indica si queremos, en caso de que haya mensajes nuevos, guardar la nueva información.</param>
        public bool SynchronizeAdwords(DataSet dsAdwords, string adwordsPath, bool synchronize)
        {
            bool result = false;

            if (dsAdwords.Tables.Count > 0)
            {
                result = true;
                DataView dvAdwords = dsAdwords.Tables[0].DefaultView;
                dvAdwords.Sort = "DateFrom desc";
                DateTime dateNow = DateTime.Now;
                string currentUICulture = _statValue.CurrentUICulture.ToString();
                string twoLetterISOLanguageName = null;
                string twoLetterISORegionName = null;
                if (currentUICulture != null && currentUICulture.Length == 5)
                {
                    twoLetterISOLanguageName = currentUICulture.Substring(0, 2);
                    twoLetterISORegionName = currentUICulture.Substring(3, 2);
                }
                string filter = " (ApplicationCode LIKE '%," + _statValue.Code + ",%' OR ApplicationCode = '' OR ApplicationCode Is null) ";
                filter += " AND (LicenseType LIKE '%," + _statValue.Type + ",%' OR LicenseType = '' OR LicenseType Is null) ";
                filter += " AND (VersionFrom <= '" + _statValue.ApplicationVersion + "' OR VersionFrom = '' OR VersionFrom Is null) ";
                filter += " AND (VersionTo >= '" + _statValue.ApplicationVersion + "' OR VersionTo = '' OR VersionTo Is null) ";
                filter += " AND (DateFrom <= '" + dateNow.ToString("yyyyMMddHHmmss") + "' OR DateFrom = '' OR DateFrom Is null) ";
                filter += " AND (DateTo >= '" + dateNow.ToString("yyyyMMddHHmmss") + "' OR DateTo = '' OR DateTo Is null) ";
                filter += " AND (Language LIKE '%," + twoLetterISOLanguageName + ",%' OR Language = '' OR Language Is null) ";
                filter += " AND (Country LIKE '%," + twoLetterISORegionName + ",%' OR Country = '' OR Country Is null) ";
                filter += " AND (Enabled = '" + bool.TrueString + "') ";

                dvAdwords.RowFilter = filter;

                for (int i = dvAdwords.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        DataRowView rowMsg = dvAdwords[i];
                        string Name = GetFieldValueString(rowMsg, "Name");
                        string adwordsUrl = GetFieldValueString(rowMsg, "Url") + "/" + Name;
                        string fileNames = GetFieldValueString(rowMsg, "Files");
                        string adwordsDirectory = adwordsPath + "\\" + Name;
                        if (!IsInsideFolder(adwordsPath, adwordsDirectory))
                        {
                            result = false;
                            rowMsg.Delete();
                            continue;
                        }
                        if (!Directory.Exists(adwordsDirectory))
                        {
                            Directory.CreateDirectory(adwordsDirectory);
                        }

                        if (fileNames != null)
                        {
                            //~ Lee los archivos, si puede actualizarlos los actualiza.
                            //~ Pero como mínimo el que no pueda actualizar no afectara al mensaje publicitario.
                            string[] fileNamesArray = fileNames.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                            if (fileNamesArray != null)
                            {
                                foreach (string fileNameStr in fileNamesArray)
                                {
                                    string[] fileNameArray = fileNameStr.Split(new string[] { "," }, StringSplitOptions.None);
                                    if (fileNameArray != null && fileNameArray.Length == 3)
                                    {
                                        string fileName = fileNameArray[0];
                                        int fileSize = int.Parse(fileNameArray[1]);
                                        DateTime fileDate = DateTime.ParseExact(fileNameArray[2], "yyyyMMddHHmmss", null);
                                        if (!CheckFile(adwordsUrl, adwordsDirectory, fileName, fileSize, fileDate, synchronize))
                                        {
                                            result = false;
                                            rowMsg.Delete();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Comprueba los mensajes, si detecta que está todo correcto devuelve true y false en el caso contrario.
        /// </summary>
        /// <returns></returns>
        private static bool CheckFile(string adwordsUrl, string adwordsDirectory, string fileName, int fileSize, DateTime fileDate, bool synchronize)
        {
            bool result = false;
            bool update = false;

            string fileNameFull = adwordsDirectory + "\\" + fileName;
            if (!IsInsideFolder(adwordsDirectory, fileNameFull))
            {
                return false;
            }

            // Comprobamos si existe el archivo
            if (!File.Exists(fileNameFull))
            {
                update = true;
            }
            else
            {
                // Comprobamos tamaño y fecha del archivo.
                FileInfo fileInfo = new FileInfo(fileNameFull);
                if (fileInfo.Length != fileSize || fileInfo.LastWriteTime < fileDate)
                {
                    update = true;
                }
            }

            if (update)
            {
                if (synchronize)
                {
                    // Descargar archivo.
                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        client.DownloadFile(adwordsUrl + "/" + fileName, fileNameFull);
                    }
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Indica si la ruta indicada queda dentro de la carpeta base (o es la propia carpeta).
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string baseFull = Path.GetFullPath(baseFolder).TrimEnd(separators) + Path.DirectorySeparatorChar;
            string pathFull = Path.GetFullPath(path).TrimEnd(separators) + Path.DirectorySeparatorChar;
            return pathFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Codifica el string de entrada en otro string aleatorio en base al string password.
        /// </summary>
        /// <param name="str">Cadena que se quiere encriptar.</param>
        /// <param name="len">Número de bytes aleatprios que se utilizará para completar la encriptación.</param>
        /// <returns></returns>
        public static string UfEncodeStrLen(string str, int len)
        {
            string password = "";
            Random r = new Random();
            for (int i = 0; i < len; i++)
            {
                password += (char)r.Next(256);
            }
            return UfEncodeStrPwd(str, password);
        }

        /// <summary>
        /// Codifica el string de entrada en otro string aleatorio en base al string password.
        /// </summary>
        /// <param name="str">Cadena que se quiere encriptar.</param>
        /// <param name="password">Clave con la que se codifica la cadena.</param>
        /// <returns></returns>
        public static string UfEncodeStrPwd(string str, string password)
        {
            if (str == null)
            {
                return null;
            }

            string result = "";
            byte[] bytes;
            byte passPartIndex = 0;
            byte IV = (byte)23;
            byte PW = (byte)253;

            Random r = new System.Random();
            passPartIndex = (byte)r.Next(password.Length);
            byte IV_Dynamic = (byte)r.Next(256);

            result = string.Format("{0:X2}", IV_Dynamic) +
                        string.Format("{0:X2}", (byte)(1 + IV_Dynamic + IV)) +
                        string.Format("{0:X2}", (byte)(passPartIndex + PW)) +
                        string.Format("{0:X2}", (byte)(password.Length + IV_Dynamic + IV + PW));

            for (int i = 0; i < password.Length; i++)
            {
                result += string.Format("{0:X2}", (byte)(password[i] + (IV_Dynamic + IV + i * PW)));
            }

            int dynamicPartIndex = result.Length;

            bytes = System.Text.Encoding.UTF8.GetBytes(str);
            foreach (byte b in bytes)
            {
                result += string.Format("{0:X2}", (byte)(b + password[passPartIndex] + IV_Dynamic + PW + IV * passPartIndex * dynamicPartIndex));
                passPartIndex++;
                dynamicPartIndex += 2;
                if (passPartIndex >= password.Length)
                {
                    passPartIndex = 0;
                }
            }

            return result;
        }

        /// <summary>
        /// Obtiene en formato texto el valor de un campo del resultado de una consulta.
        /// </summary>
        /// <param name="row">Row, fila resultado de una consulta.</param>
        /// <param name="fieldName"> Name, nombre del campo que quiere ser obtenido.</param>
        /// <returns></returns>
        public static string GetFieldValueString(DataRow row, string fieldName)
        {
            string result = null;
            if (row.Table.Columns.Contains(fieldName) && row[fieldName] != System.DBNull.Value)
            {
                result = row[fieldName].ToString();
            }
            return result;
        }

        /// <summary>
        /// Obtiene en formato texto el valor de un campo del resultado de una consulta.
        /// </summary>
        /// <param name="row">Row, fila resultado de una consulta.</param>
        /// <param name="fieldName"> Name, nombre del campo que quiere ser obtenido.</param>
        /// <returns></returns>
        public static string GetFieldValueString(DataRowView row, string fieldName)
        {
            string result = null;
            if (row.DataView.Table.Columns.Contains(fieldName) && row[fieldName] != System.DBNull.Value)
            {
                result = row[fieldName].ToString();
            }
            return result;
        }

        /// <summary>
        /// Descarga los mensajes en background.
        /// </summary>
        private void backgroundWorkerAdwords_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            C_AdwordsData adwordsData = e.Argument as C_AdwordsData;
            CheckAdwords(adwordsData, true);
            e.Result = adwordsData;
        }

        private void backgroundWorkerAdwords_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                C_AdwordsData adwordsData = e.Result as C_AdwordsData;
                _adwordsReady = adwordsData.AdwordsOk;
                _dsAdwords = adwordsData.DsAdwords;
            }
            finally
            {
                timerCheck.Interval = random.Next(3600000, 14400000);
                timerCheck.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Visualiza el fom publicitario.
        /// </summary>
        /// <param name="synchronize">Indica si queremos volcar, si no hay mensajes mostrados, los datos obtenidos del servidor.
        /// Si es falso a nivel local se buscarán los datos si se encuentran se mostrarán pero no se obtendrán del servidor.</param>
        public void ShowAdwords(bool synchronize)
        {
            ShowAdwords(synchronize, 0);
        }

        /// <summary>
        /// Visualiza el fom publicitario.
        /// </summary>
        /// <param name="synchronize">Indica si queremos volcar, si no hay mensajes mostrados, los datos obtenidos del servidor.
        /// Si es falso a nivel local se buscarán los datos si se encuentran se mostrarán pero no se obtendrán del servidor.</param>
        /// <param name="lastAdwords">Indica el último mensaje publicitario que se ha mostrado en la inicialización de la aplicación actual.</param>
        public void ShowAdwords(bool synchronize, int lastAdwords)
        {
            try
            {
                CheckAdwordsSyn(synchronize);
                if (_adwordsReady)
                {
                    // Mostramos formulario.
                    FormAdwords fh = new FormAdwords(_dsAdwords, _statValue, lastAdwords);
                    if (!fh.IsDisposed && fh.IsAdwords)
                    {
                        fh.ShowDialog();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Libera los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerCheck = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerAdwords = new System.ComponentModel.BackgroundWorker();
            // 
            // timerCheck
            // 
            this.timerCheck.Interval = 3600000;
            this.timerCheck.Tick += new System.EventHandler(this.timerCheck_Tick);
            // 
            // backgroundWorkerAdwords
            // 
            this.backgroundWorkerAdwords.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAdwords_DoWork);
            this.backgroundWorkerAdwords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerAdwords_RunWorkerCompleted);
        }

        #endregion

        /// <summary>
        /// Clase para control de datos internos del Web Service de Adwords.
        /// </summary>
        public class C_AdwordsData
        {
            private C_QuasaRo.C_AppInfo.TStatValue _statValue;
            private DataSet _dsAdwords;
            private bool _adwordsOk;

            /// <summary>
            /// Constructor a nivel global que almacena el estado de la aplicación.
            /// </summary>
            /// <param name="statValue">Valor de estado de la aplicación.</param>
            public C_AdwordsData(C_QuasaRo.C_AppInfo.TStatValue statValue)
            {
                _statValue = statValue;
            }

            /// <summary>
            /// Valor de estado de la aplicación.
            /// </summary>
            public C_QuasaRo.C_AppInfo.TStatValue StatValue
            {
                get { return _statValue; }
            }

            /// <summary>
            /// Bandera que indica si el Web Service de Adwords está activo o no.
            /// </summary>
            public bool AdwordsOk
            {
                get { return _adwordsOk; }
                set { _adwordsOk = value; }
            }

            /// <summary>
            /// Dataset para almacenar la información del Web Sevice de Adwords.
            /// </summary>
            public DataSet DsAdwords
            {
                get { return _dsAdwords; }
                set { _dsAdwords = value; }
            }

        }
    }
}
