/*
 * Checks whether a newer release exists and starts an external updater process. Each check gets
 * the latest version from Updater.GetLastVersion, stores it in AppRegistry.ReadyVersionToUpdate
 * and compares it with Application.ProductVersion. ProcessUpdate and NeedUpdate treat a change in
 * the first two dot-separated parts, or a license ID listed in the extra info, as needing an
 * update. DoUpdate writes an embedded updater executable into the work directory, copies the zip
 * library beside it if it is absent, and starts it with arguments naming the owner process, the
 * pack folder and the base directory. The check methods catch every exception and return false.
 */
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Updater;
using Caldazo.Academy.Lib.Validation;
using MessageBox = System.Windows.Forms.MessageBox;
using IO = System.IO;
using Application = System.Windows.Forms.Application;

namespace Caldazo.Academy.Lib.Update
{
    public class UpdateManager
    {
        /// <summary>
        /// Builds the updater command line, writes the updater executable and starts it without
        /// waiting for it to finish. Passing false for visible starts it with a hidden window.
        /// </summary>
        public void DoUpdate(bool unconditional, bool visible = true)
        {
            // A null value is replaced with an empty string so that the Replace call in the format
            // arguments below cannot throw.
            if (SingletonPattern<AllThingsManager>.Instance.OwnerProcessArgs == null)
            {
                SingletonPattern<AllThingsManager>.Instance.OwnerProcessArgs = string.Empty;
            }

            var arguments = new StringBuilder();
            // Quotes in the owner's arguments are swapped for "xxx" so they cannot end the quoted
            // value early. The owner process name is the app domain's friendly name without
            // ".exe". The trailing space keeps "/u" a separate argument when it is appended.
            // A base folder ending in '\' gets it doubled, so it does not escape the closing quote.
            arguments.Append(string.Format(
                "ownerprocess:{3} ownerprocessArgs:\"{2}\" localpacks:\"{0}packs\\\\\" baseDirectory:\"{1}\" processesToClose:intellibody;soldatro;TopDataEquipmentVer202;intellibodyserver;equipmentcontainer ",
                SingletonPattern<AllThingsManager>.Instance.WorkDirectory, AppDomain.CurrentDomain.BaseDirectory.EndsWith("\\") ? AppDomain.CurrentDomain.BaseDirectory + "\\" : AppDomain.CurrentDomain.BaseDirectory, SingletonPattern<AllThingsManager>.Instance.OwnerProcessArgs.Replace("\"", "xxx"), AppDomain.CurrentDomain.FriendlyName.Replace(".exe", "")));

            // Added only when the caller asks for an unconditional update. The trailing space in
            // the format string keeps it a separate argument.
            if (unconditional)
                arguments.Append("/u");

            string exeResourceName = "Caldazo.Academy.Lib.res.Update.UpdateClient.exe";
            // The second embedded updater is chosen only when running from the app data folder and
            // either there is no application server or this application is of Server type. In
            // every other case the first is used.
            if (SingletonPattern<AllThingsManager>.Instance.IsRunningInAppDataFolder())
            {
                if (!SingletonPattern<AllThingsManager>.Instance.HaveApplicationServer() || SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumsUtil.EnumApplicationType.Server)
                {
                    exeResourceName = "Caldazo.Academy.Lib.res.Update.UpdateClient2.exe";                               
                }

            }
            // The resource is read whole and written to UpdateClient.exe in the work directory.
            // FileMode.Create replaces any copy left by an earlier run.
            var stream = GetType().Assembly.GetManifestResourceStream(exeResourceName);

            var file = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + @"UpdateClient.exe";
            var updaterFile = new IO.FileStream(file, IO.FileMode.Create);
            var streamSize = stream.GetBytes();
            updaterFile.Write(streamSize, 0, streamSize.Length);
            updaterFile.Close();

            // So atualiza se nao existir, caso contrario precisara de excluir manualmente o arquivo.
            if (!IO.File.Exists(SingletonPattern<AllThingsManager>.Instance.WorkDirectory + @"ICSharpCode.SharpZipLib.dll"))
            {
                IO.File.Copy(AppDomain.CurrentDomain.BaseDirectory + @"ICSharpCode.SharpZipLib.dll",
                    SingletonPattern<AllThingsManager>.Instance.WorkDirectory + @"ICSharpCode.SharpZipLib.dll");
            }

            var psi = new ProcessStartInfo(file, arguments.ToString());
            if (!visible)
            {
                psi.WindowStyle = ProcessWindowStyle.Hidden;
            }
            System.Diagnostics.Process.Start(psi);
        }

        /// <summary>
        /// Returns true when the latest version differs from the running one. With downloaded set,
        /// it also requires packs\&lt;version&gt;.zip to exist.
        /// </summary>
        public bool HaveNewVersion(string appNamespace, string infoKey, bool force, bool downloaded = false, bool offLine = false)
        {
            try
            {
                string lastVersion = string.Empty;
                //!!!este metodo pode ser chamado mais de uma vez por aplicacao, caso o parametro offline seja false, a aplicacao faz o requerimento do webserver
                //e salva no registry da mesma forma caso o paramatro offline seja true, tambem salva o resultado no registry, entao caso o ultimo parametro seja true, ele antes de verificar
                //o end point ja verifica se a versao e compativel com a atual, se for, continua o processo se nao abandona, isso garante que nao tera sempre multiplas requisicoes online no processo
                if (offLine)
                {
                    lastVersion = SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate;
                }

                if (!offLine || !IsSameSignificantPart(lastVersion, Application.ProductVersion))
                {
                    var updater = new Updater.Updater();
                    lastVersion = updater.GetLastVersion(appNamespace, infoKey);
                    SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate = lastVersion;
                }

                // The packs folder is created so that the pack path below always points into an
                // existing directory.
                var packDirectory = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "packs";
                if (!IO.Directory.Exists(packDirectory))
                {
                    IO.Directory.CreateDirectory(packDirectory);
                }

                var packPath = string.Format("{0}\\{1}.zip", packDirectory, lastVersion);

                // This is a plain string comparison, so any difference counts, including an older
                // server version.
                if (lastVersion != Application.ProductVersion)
                {
                    //aqui se a request era pra download, checar
                    //se o pacote existe realmente
                    if (!downloaded)
                    {
                        return true;
                    }

                    if (IO.File.Exists(packPath))
                    {                    
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Always queries the server. It returns true only when DoUpdate was started. refusedUpdate
        /// is set only when the user closes the news dialog without OK.
        /// </summary>
        public bool ProcessUpdate(string appNamespace, string infoKey, bool autoAccept, ref bool refusedUpdate)
        {
            try
            {
                var updater = new Updater.Updater();

                var lastVersion = updater.GetLastVersion(appNamespace, infoKey);
                SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate = lastVersion;

                var packDirectory = SingletonPattern<AllThingsManager>.Instance.WorkDirectory + "packs";
                var packPath = string.Format("{0}\\{1}.zip", packDirectory, lastVersion);

                // Auto-accept is allowed only when the pack for the latest version is already
                // present locally.
                if (!IO.File.Exists(packPath))
                    autoAccept = false;

                var extraStuff = updater.GetExtraInfos(appNamespace, infoKey);

                // Looks for text such as "license(15;42)" in the extra info. With that text and a
                // LicenseID of 42, the update is permitted even inside the same major.minor.
                var regexDataToConnect = new Regex("license\\((?<values>[0-9;]+)\\)");
                var match = regexDataToConnect.Match(extraStuff);
                bool licenseInPermited = false;

                if (match.Success)
                {
                    var tmpSplit = match.Groups["values"].Value.Split(new[] { ';' });
                    var licenses = tmpSplit.Select(x => DataConvert.ToInt64(x)).ToList();
                    licenseInPermited = licenses.Any(x => x == Validator.Instance.LicenseID);
                }

                if (lastVersion == Application.ProductVersion)
                    return false;

                if (!IsSameSignificantPart(lastVersion, Application.ProductVersion) || licenseInPermited)
                {
                    // A server-side unconditional flag or auto-accept starts the update at once
                    // with "/u" and no dialog.
                    if (updater.HaveUnconditionalUpdate(appNamespace, infoKey) || autoAccept)
                    {
                        DoUpdate(true);
                        return true;
                    }

                    // Otherwise the news dialog decides. OK starts the update without "/u".
                    using (var news = new DlgAppNews())
                    {
                        news.AppNamespace = appNamespace;
                        if (news.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            DoUpdate(false);
                            return true;
                        }
                        refusedUpdate = true;
                    }

                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Applies the same version and license rule as ProcessUpdate, but without the pack check,
        /// any dialog or starting the updater.
        /// </summary>
        public bool NeedUpdate(string appNamespace, string infoKey)
        {
            try
            {
                var updater = new Updater.Updater();

                var lastVersion = updater.GetLastVersion(appNamespace, infoKey);
                SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate = lastVersion;

                var extraStuff = updater.GetExtraInfos(appNamespace, infoKey);

                var regexDataToConnect = new Regex("license\\((?<values>[0-9;]+)\\)");
                var match = regexDataToConnect.Match(extraStuff);
                bool licenseInPermited = false;

                if (match.Success)
                {
                    var tmpSplit = match.Groups["values"].Value.Split(new[] { ';' });
                    var licenses = tmpSplit.Select(x => DataConvert.ToInt64(x)).ToList();
                    licenseInPermited = licenses.Any(x => x == Validator.Instance.LicenseID);
                }

                if (lastVersion == Application.ProductVersion)
                    return false;

                if (!IsSameSignificantPart(lastVersion, Application.ProductVersion) || licenseInPermited)
                    return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Skips the major.minor and license rules: any version difference starts the update with
        /// "/u". Each outcome other than success shows a message box. force is not read.
        /// </summary>
        public bool ProcessQuickUpdate(string appNamespace, string infoKey, bool force)
        {
            try
            {
                var updater = new Updater.Updater();

                var lastVersion = updater.GetLastVersion(appNamespace, infoKey);
                SingletonPattern<AppRegistry>.Instance.ReadyVersionToUpdate = lastVersion;

                if (lastVersion == Application.ProductVersion)
                {
                    MessageBox.Show("Seu software já encontra-se na última versão.");
                    return false;
                }

                DoUpdate(true);
                return true;
            }
            catch
            {
                MessageBox.Show("Não foi possivel executar a atualização");
            }

            return false;
        }

        private bool IsSameSignificantPart(string strVersion1, string strVersion2)
        {
            string version1 = strVersion1.Split('.')[0];
            strVersion1 = version1 + "." + strVersion1.Split('.')[1];

            string version2 = strVersion2.Split('.')[0];
            strVersion2 = version2 + "." + strVersion2.Split('.')[1];

            if (strVersion1 == strVersion2)
            {
                return true;
            }

            return false;
        }
    }
}
