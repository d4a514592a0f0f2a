namespace WpfApplication1
{
    using System;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;

    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            //the pictures lie beside the program, wherever the installer put it
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            runCheck check = new runCheck(statusImage, Path.Combine(folder, "red.png"), Path.Combine(folder, "green.png"));
            //background thread, because DoWork never returns and must not keep the program open
            new Thread(check.DoWork) { IsBackground = true }.Start();
        }

        private void getButton_Click(object sender, RoutedEventArgs e)
        {
            startAnonymousCheck("get");
        }

        private void sendButton_Click(object sender, RoutedEventArgs e)
        {
            startAnonymousCheck("send");
        }

        //reads the text boxes here on the UI thread, then carries out the action on a background thread
        private void startAnonymousCheck(string button)
        {
            anonymousCheck check = new anonymousCheck(this, button, ftpAddressTextBox.Text, usernameTextBox.Text, passwordTextBox.Text);
            new Thread(check.DoWork) { IsBackground = true }.Start();
        }

        //runs on the worker thread, so it touches no control; returns 2 when the username still holds the (required) prompt,
        //0 when the anonymous login carried the action out, 3 when the given username and password did, 1 when it failed
        public int carryOutAnonymous(string button, string ftpAddress, string username, string password)
        {
            if (username == "(required)")
            {
                return 2;
            }
            bool anonymous = username == "" && password == "";
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = anonymous ? new NetworkCredential("anonymous", "abc@abc.com") : new NetworkCredential(username, password);
                    Uri address = new Uri(ftpAddress);
                    //the file keeps its own name in the current folder
                    string fileName = Path.GetFileName(address.LocalPath);
                    if (button == "get")
                    {
                        //written only once the whole file has come, so a failed get leaves a local file of that name alone
                        File.WriteAllBytes(fileName, client.DownloadData(address));
                    }
                    else
                    {
                        client.UploadFile(address, fileName);
                    }
                }
            }
            catch (Exception)
            {
                //an exception must not escape the worker thread, where it would end the program
                return 1;
            }
            return anonymous ? 0 : 3;
        }
    }
}
