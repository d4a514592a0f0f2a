namespace WpfApplication1
{
    using Microsoft.Win32.TaskScheduler;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.Diagnostics;

    public class runCheck
    {
        public Image sImage;//references to the picture that is displayed on the FTPAutoSync.exe row
        public static string redPath;// the picture for when the FTPAutoSync.exe is not running
        public static string greenPath;//the picture for when the FTPAutoSync.exe is runing
        public runCheck(Image img, string red, string green)
        {
            this.sImage = img;
       // These paths are static, so constructing another runCheck changes the images used by every
       // instance, including threads already running.
       runCheck.redPath = red;
       runCheck.greenPath = green;
        }//passes through image and paths, need the green/red pathways because of weird file locations for installer

        //this dowork is ran on a thread
        public void DoWork()
        {
            // This loop never exits, so the thread running it must be a background thread or the
            // application will not close when the window does.
            while (true)
            {
                // GetProcessesByName matches the name without the .exe extension; any number of
                // running instances, even one, turns the light green.
                Process[] procs = Process.GetProcessesByName("FTPAutoSync");
                if (procs.Length < 1)
                {
                    //and must run the code using these method overrides in order to update UI stuff within a thread, threads you can't update it on
                    Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    new System.Action(() => { this.sImage.Source = new BitmapImage(new System.Uri(redPath)); })

                        );

                }//if the procs from getProcessesByName is less than one then the process is not running because it'll be 0
                else
                {
                    //Still must run the code using these method overrides in order to update UI stuff within a thread, threads you can't update it on
                    Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    new System.Action(() => { this.sImage.Source = new BitmapImage(new System.Uri(greenPath)); })

                        );
                    //if the procs from getProcessesByName is at least one then the process is running because it'll be greater than 0
                }
                //go to sleep for 1 second because we want to be nice about our threating and don't want to hog all the CPU, so stay asleep 1 whole second each time
                Thread.Sleep(1000);

            }
        }
    }

    public class anonymousCheck
    {
        public MainWindow mainWindow;// references to the main window
        public string button;// string referring to what action, get the data from the ftp server or send data from the ftp server because I pass only one variable when I can't pass anymore
       public string ftpAddress; 
       public string username; 
       public string password;
       /// <summary>
       /// The username and password arguments are text box contents, passed as strings so the
       /// worker thread never reads the controls itself.
       /// </summary>
       public anonymousCheck(MainWindow mW, string b, string ftp, string username, string password)
        {
            this.mainWindow = mW;
            this.ftpAddress = ftp;
            this.username = username;
            this.password = password;
            this.button = b;
        }//passes through everything necesary, its required for us to spawn this class

        //this dowork is ran on a thread
        public void DoWork()
        {
            //store int value from carryOutAnonymous, whether its result == 0, alt, 1, or 2, to see what has been accomplished
           int result = mainWindow.carryOutAnonymous(button,ftpAddress,username,password);
            
            // Only the results 0, 1 and 2 change the fields; any other value from
            // carryOutAnonymous leaves both text boxes as they were.
            if (result == 0)//if we have connected successfully in anonymous mode, i.e. credentials in descrption or no username and password then move 
            {//this is done with this because we cannot change UI states within a thread because the icon is created in STA but the thread is in MTA
                // Invoke blocks this worker until the UI thread has set both text boxes, unlike
                // the BeginInvoke calls in runCheck, so DoWork returns only after the fields hold
                // their new values.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new ThreadStart(() => { this.mainWindow.usernameTextBox.Text = "anonymous"; this.mainWindow.passwordTextBox.Text = "abc@abc.com"; }));
            }
            else if (result == 1)//if there is (required) fields, then change the text of the fields
            {
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new ThreadStart(() => { mainWindow.usernameTextBox.Text = "(required)"; mainWindow.passwordTextBox.Text = "(required)"; }));
            }
            else if (result == 2)// if there is (required) on the username textfield, just account for this hee
            {
                // This branch sets both fields to "(required)" exactly as the result == 1 branch
                // does, despite its comment about the username only.
                Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new ThreadStart(() => { mainWindow.usernameTextBox.Text = "(required)"; mainWindow.passwordTextBox.Text = "(required)"; }));
            }
        }
    }
}
