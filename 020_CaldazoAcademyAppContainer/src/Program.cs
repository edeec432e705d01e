/*
 * Starts the Windows Forms application. It caps the thread pool and sets up rendering, and may
 * turn a single encrypted launch argument into connection arguments. It then registers the
 * application, starts the wait pool and sets up the database connection before running the main
 * form. In local mode only one instance may run; cloud mode has no such limit. Shutdown cleanup
 * runs in the finally block on every exit path.
 */
using System;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using SoftwareERP.Lib.Security;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Security;

namespace Caldazo.Academy.AppContainer {
    static class Program {
        private static FrmMain _form = null;
        [STAThread]
        static void Main(string[] args) {
            try {
                ThreadPool.SetMaxThreads(40, 40);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

            

                SingletonPattern<AllThingsManager>.Instance.OwnerProcessArgs = String.Empty;

                if (args.Length == 1)
                {
                    var encryptedArgs = args[0].Replace("intellibody://", "");
                    // The payload ends at the first marker text; if the marker is missing, IndexOf
                    // gives -1, Substring throws, and the general handler below catches it.
                    encryptedArgs = encryptedArgs.Substring(0, encryptedArgs.IndexOf("xxxxxxxxxxxxxx", StringComparison.Ordinal));
                    args = RijnDaelEncryption.Decrypt(encryptedArgs, AllThingsManager.CriptoKey).Split(';');
                    var cloudService = new WebServiceSoapClient(new BasicHttpBinding(), ServiceEndpoints.Address("CloudServiceUrl", "http://cloud.example/Services/WebService.asmx"));
                    var userIp = cloudService.GetClientIp();
                    cloudService.Close();
                    // Cloud mode is chosen when the caller's IP differs from the first decrypted
                    // field. For decrypted fields "p0;p1;p2;p3", cloud gives
                    // {"cloud","p0","p2","p1"} and local gives {"local","p3","3050","p1"}.
                    var cloud = userIp != args[0];
                    args = new[] {cloud ? "cloud" : "local" , cloud ? args[0] : args[3] , cloud ? args[2] : "3050", args[1]};
                }
          
                Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

                WaitThreadPool.Instance.Start();

                // Passed by ref, so the array may be replaced; FrmMain receives whatever this call
                // leaves.
                SingletonPattern<AllThingsManager>.Instance.SetupDatabaseConnection(ref args);

                if (!SingletonPattern<AllThingsManager>.Instance.IsCloud) {
                    // Holds a named instance lock for the lifetime of the form.
                    using (new OneProgramInstance("caldazo_intellibody")) {
                        _form = new FrmMain(args);
                        if (!_form.IsHandleCreated)
                        {
                            // Makes sure the window handle exists before the message loop starts.
                            _form.CreateControl(); 
                        }
                        Application.Run(_form);
                    }
                }
                else {
                    _form = new FrmMain(args);
                    if (!_form.IsHandleCreated)
                    {
                        _form.CreateControl();
                    }
                    Application.Run(_form);

                    GeneralTerminate.TerminateAll();

                    WaitThreadPool.Instance.Stop();
                }
            }catch(OneProgramInstanceException){ 
               // Reached when another local instance already holds the lock; the user is warned,
               // and cleanup still runs.
               FrmSplash.CloseSplash();
         		MessageBox.Show("Já existe um Caldazo IntelliBody sendo executado.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }catch(ApplicationExitException){ //saindo do aplicativo
          	   return;
         	}catch(ApplicationWithoutLicenseException){ //aplicativo fechou porque não tinha licença de uso
         	   return;
         	}catch(Exception exc){
                SingletonPattern<IntelliTreatment>.Instance.Treat(exc, true, "", true);
         	}finally {
            // Runs after the early returns in the catch blocks too.
            WaitThread.MainForm = null;
            GeneralTerminate.TerminateAll();
            WaitThreadPool.Instance.Stop();
         }
      }


      static bool IsNewVersion() {
         // True on any mismatch between the running version and the stored one, not only a newer
         // one.
         return Application.ProductVersion != SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>.Instance.ProductVersion;
      }

      static bool VerifyDefaultUser() {
         var users = UserPassport.SelectAll();
         // Matches only when exactly one user exists and it still has the fixed default
         // credentials. That user then becomes the current user.
         if(users.Count == 1
             && users[0].UserName == "caldazo"
             && users[0].Password == "123"
             ) {
            CurrentUser.Instance.Name = users[0].UserName;
            CurrentUser.Instance.PersonId = users[0].PersonId;
            return true;
         }
         return false;
      }
   }
   
}
