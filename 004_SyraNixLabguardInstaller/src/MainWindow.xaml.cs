/*
 * Drives a single-window, step-by-step wizard that installs, upgrades or uninstalls a Windows
 * service, and can first import data from an existing system. Each Load method clears the shared
 * panel, builds that page's controls, and wires its buttons to call the next Load method, so
 * navigation is a chain of direct calls rather than a fixed page list. Answers are kept on the
 * shared InstallerUtils instance and the accessPointInfo field, and later pages read them from
 * there. Slow work runs in BackgroundWorker instances: DoWork starts the loader animation and does
 * the work, and the completion handler stops the animation and renders the result. Output produced
 * on worker threads goes through the dispatcher.
 */
namespace PeldeLin.Labguard.Installer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.ServiceProcess;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using MessageBox = System.Windows.MessageBox;

    using PeldeLin.Labguard.Installer.Results;
    using PeldeLin.LabGuard.Installer;
    using PeldeLin.Common.Models.LabguardImport;
    using PeldeLin.Common.Utils;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // Language
        ResourceDictionary myResourceDictionaryFr;
        /// <summary>
        /// French and English resource dictionaries, found once at startup; the culture handler
        /// swaps them in and out of the application's merged dictionaries.
        /// </summary>
        ResourceDictionary myResourceDictionaryEn;

        // Utils
        InstallerUtils utils;
        /// <summary>
        /// Set by StartLoading and cleared by StopLoading; the loader task polls it every 300 ms
        /// and leaves its animation loop once it is false.
        /// </summary>
        bool isLoading;

        /// <summary>
        /// Access point chosen or created in step 2. The device import reads its id, the data
        /// import reads its month count, and the Install branch writes it into the service
        /// configuration.
        /// </summary>
        AccessPointInfo accessPointInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow" /> class.
        /// </summary>
        public MainWindow()
        {
            // The title is set here before the XAML is loaded, and again by the culture handler
            // whenever the language changes.
            SetTitle();

            this.InitializeComponent();

            // The log file name is assigned before Start. Window_Closing and every exit button
            // call Logger.Stop.
            Logger.FileName = "AccessPointLabguardInstall";
            Logger.Start();

            // Both dictionaries must be captured before a list item is selected below, because
            // selecting raises SelectionChanged and that handler adds or removes these references.
            this.myResourceDictionaryFr = Application.Current.Resources.MergedDictionaries.FirstOrDefault(d => d.Source.OriginalString.StartsWith("I18n.fr"));
            this.myResourceDictionaryEn = Application.Current.Resources.MergedDictionaries.FirstOrDefault(d => d.Source.OriginalString.StartsWith("I18n.en"));

            // The items are CultureInfo objects shown by their two-letter code, so the list
            // displays en and fr.
            this.lstCulture.DisplayMemberPath = "TwoLetterISOLanguageName";

            this.lstCulture.Items.Add(new CultureInfo("en-GB"));
            this.lstCulture.Items.Add(new CultureInfo("fr-FR"));
            // Preselects the item that matches the thread's current culture, and any language
            // other than French falls back to English at index 0. This first selection runs the
            // culture handler, which loads the matching dictionary.
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "fr")
            {
                this.lstCulture.SelectedIndex = 1;
            }
            else
            {
                this.lstCulture.SelectedIndex = 0;
            }

            // Shared state holder for the whole wizard; each page reads its defaults from it and
            // writes its answers back.
            this.utils = new InstallerUtils();

            /// START HERE
            this.LoadChooseModeStep();
        }

        private void SetTitle()
        {
            // Re-read after each culture switch so the title follows the selected language.
            Title = $"{I18N.Get("windowTitle")} (v1.2.0)";
        }

        /// <summary>
        /// Handles the SelectionChanged event of the LstCulture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void LstCulture_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is cast directly to CultureInfo, which holds because only CultureInfo
            // items are added in the constructor.
            CultureInfo culture = (CultureInfo)this.lstCulture.SelectedValue;

            // For French, the French dictionary is added and the English one removed; any other
            // choice does the reverse. Later entries in MergedDictionaries win on key lookup, so
            // keeping only one of the two present decides which texts appear.
            if (culture.TwoLetterISOLanguageName == "fr")
            {
                Application.Current.Resources.MergedDictionaries.Add(this.myResourceDictionaryFr);
                Application.Current.Resources.MergedDictionaries.Remove(this.myResourceDictionaryEn);
            }
            else
            {
                Application.Current.Resources.MergedDictionaries.Remove(this.myResourceDictionaryFr);
                Application.Current.Resources.MergedDictionaries.Add(this.myResourceDictionaryEn);
            }

            // Both culture and UI culture are set on the calling thread, which is the UI thread
            // for this handler, so formatting and resource lookups made there use the new
            // language.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            SetTitle();
        }

        /// <summary>
        /// Loads the choose installation or update.
        /// </summary>
        private void LoadChooseModeStep()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            // Every page starts this way: the shared panel is emptied, then a title and an error
            // list are added at its top.
            PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_installOrUpdate"));

            // The three radios share one group name, so WPF keeps only one checked. The first is
            // created checked, and the block below resets the checks from the stored action.
            StackPanel installRadio = PageUtils.NewRadio("server", I18N.Get("lbl_newInstallation"), true, out RadioButton radioInstallation);
            this.panel.Children.Add(installRadio);

            StackPanel upgradeRadio = PageUtils.NewRadio("server", I18N.Get("lbl_updateService"), false, out RadioButton radioUpgrade);
            this.panel.Children.Add(upgradeRadio);

            StackPanel uninstallRadio = PageUtils.NewRadio("server", I18N.Get("lbl_uninstallService"), false, out RadioButton radioUninstall);
            this.panel.Children.Add(uninstallRadio);

            // Reflects the action stored on utils, so returning to this page from the folder
            // page's Back or the uninstall No button keeps the earlier choice.
            if (this.utils.Action == InstallerUtils.TypeAction.Install)
            {
                radioInstallation.IsChecked = true;
                radioUpgrade.IsChecked = false;
                radioUninstall.IsChecked = false;
            }
            else if (this.utils.Action == InstallerUtils.TypeAction.Upgrade)
            {

                radioInstallation.IsChecked = false;
                radioUpgrade.IsChecked = true;
                radioUninstall.IsChecked = false;
            }
            else if (this.utils.Action == InstallerUtils.TypeAction.Uninstall)
            {
                radioInstallation.IsChecked = false;
                radioUpgrade.IsChecked = false;
                radioUninstall.IsChecked = true;
            }

            /// EVENTS
            radioInstallation.Click += (sender, evt) => {
                // Clicking a radio only records the action; nothing navigates until Next is
                // pressed.
                this.utils.Action = InstallerUtils.TypeAction.Install;
            };
            radioUpgrade.Click += (sender, evt) => {
                this.utils.Action = InstallerUtils.TypeAction.Upgrade;
            };
            radioUninstall.Click += (sender, evt) => {
                this.utils.Action = InstallerUtils.TypeAction.Uninstall;
            };

            /// BOUTONS
            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                // Install goes to the server URL page and then the login, access point and import
                // chain. Upgrade jumps straight to the base-folder page. Uninstall goes to a
                // confirmation page. Any other value leaves the user on this page.
                switch (this.utils.Action)
                {
                    case InstallerUtils.TypeAction.Install: this.LoadFirstStep(); return;
                    case InstallerUtils.TypeAction.Upgrade: this.LoadStep5_1_BaseFolder(); return;
                    case InstallerUtils.TypeAction.Uninstall: this.LoadStepUninstall(); return;
                    default: return;
                }
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
        }

        /// <summary>
        /// Loads the first step.
        /// </summary>
        private void LoadFirstStep()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            // The error list returned here is captured by the Next handler, so validation messages
            // appear on this page.
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_syraNixUrl"));

            /// RADIO ET LABELS
            bool isCloud = true;
            // isCloud starts true and both radios are created to match; the block below then
            // overrides it from utils.IsCloud. The click handlers and Next all share this local,
            // so radio clicks change what Next validates and passes on.
            StackPanel radioSyraNix = PageUtils.NewRadio("server", "SyraNix Cloud", isCloud, out RadioButton radioSyraNixElement);
            this.panel.Children.Add(radioSyraNix);
            StackPanel radioOtherServer = PageUtils.NewRadio("server", I18N.Get("lbl_other"), !isCloud, out RadioButton radioOtherServerElement);
            this.panel.Children.Add(radioOtherServer);

            /// AUTO COMPLETION TEXTBOX
            string currentIP = GetLocalIPAddress();
            TextBlock lblUrlSyraNix = PageUtils.NewLabel(I18N.Get("urlSyraNix"), fontSize: 16);
            this.panel.Children.Add(lblUrlSyraNix);
            StackPanel panelUrlSyraNix = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };
            TextBox txtUrlSyraNix = PageUtils.NewTextBox(defaultValue: $"http://{currentIP}");
            Button testSyraNixServer = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.TestUrlSyraNix(txtUrlSyraNix.Text); }, I18N.Get("btn_test"));
            panelUrlSyraNix.Children.Add(txtUrlSyraNix);
            panelUrlSyraNix.Children.Add(testSyraNixServer);
            this.panel.Children.Add(panelUrlSyraNix);

            /// AFFICHAGE X MEMBRES
            if (this.utils.IsCloud)
            {
                // Restores the stored mode. Cloud checks the first radio; otherwise the second
                // radio is checked and a saved URL, when not null, fills the box.
                isCloud = true;
                radioSyraNixElement.IsChecked = true;
                radioOtherServerElement.IsChecked = false;
            }
            else
            {
                isCloud = false;
                radioSyraNixElement.IsChecked = false;
                radioOtherServerElement.IsChecked = true;
                if (this.utils.MySirusBaseURL != null)
                {
                    txtUrlSyraNix.Text = this.utils.MySirusBaseURL;
                }
            }

            /// CASE COCHEE    
            if (isCloud)
            {
                // In cloud mode the URL label and row are collapsed and take no layout space; the
                // radio handlers below toggle them back.
                lblUrlSyraNix.Visibility = Visibility.Collapsed;
                panelUrlSyraNix.Visibility = Visibility.Collapsed;
            }

            /// EVENTS
            radioOtherServerElement.Click += (sender, evt) =>
            {
                // Switching to the other-server radio shows the URL row and makes Next require a
                // URL.
                isCloud = false;
                lblUrlSyraNix.Visibility = Visibility.Visible;
                panelUrlSyraNix.Visibility = Visibility.Visible;
            };
            radioSyraNixElement.Click += (sender, evt) =>
            {
                isCloud = true;
                lblUrlSyraNix.Visibility = Visibility.Collapsed;
                panelUrlSyraNix.Visibility = Visibility.Collapsed;
            };

            // BOUTONS
            Button buttonSyraNixStep1Next = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                List<string> messages = new List<string>();

                if (!isCloud)
                {
                    if (string.IsNullOrEmpty(txtUrlSyraNix.Text) || !txtUrlSyraNix.Text.ToLower().StartsWith("http"))
                    {
                        messages.Add(I18N.Get("error_txtSyraNixUrl_required"));
                    }
                }

                if (messages.Count > 0)
                {
                    PageUtils.ShowError(errorPanel, messages);
                    return;
                }

                // Stores the mode and the URL on utils, then shows the login page.
                this.utils.InitSyraNixUrl(isCloud, txtUrlSyraNix.Text);
                this.LoadStep1_Login();
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonSyraNixStep1Next));
        }

        /// <summary>
        /// Loads the step1 login.
        /// </summary>
        private void LoadStep1_Login()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_syraNixLogin"));

            /// TEXTBOX LOGIN
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("syraNixLogin"), fontSize: 16));
            // Fields are prefilled from values stored on utils by an earlier Next, so going back
            // to the URL page and forward again keeps them.
            TextBox txtSyraNixLogin = PageUtils.NewTextBox(defaultValue: this.utils.SyraNixLogin);
            this.panel.Children.Add(txtSyraNixLogin);

            /// TEXTBOX PASSWORD
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("syraNixPwd"), fontSize: 16));
            PasswordBox txtSyraNixPwd = PageUtils.NewPasswordBox(defaultValue: this.utils.SyraNixPwd);
            this.panel.Children.Add(txtSyraNixPwd);

            /// TEXTBOX DOMAIN
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("syraNixDomain"), fontSize: 16));
            TextBox txtSyraNixDomain = PageUtils.NewTextBox(defaultValue: this.utils.SyraNixDomain);
            this.panel.Children.Add(txtSyraNixDomain);

            /// BOUTONS
            Button buttonBack = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadFirstStep(); }, I18N.Get("btn_previous"));
            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                List<string> messages = new List<string>();

                // All three fields are required. Each missing field adds its own message, and all
                // messages are shown together, so one click reports every gap.
                if (string.IsNullOrEmpty(txtSyraNixLogin.Text))
                {
                    messages.Add(I18N.Get("error_txtSyraNixLogin_required"));
                }

                if (string.IsNullOrEmpty(txtSyraNixPwd.Password))
                {
                    messages.Add(I18N.Get("error_txtSyraNixPwd_required"));
                }

                if (string.IsNullOrEmpty(txtSyraNixDomain.Text))
                {
                    messages.Add(I18N.Get("error_txtSyraNixDomain_required"));
                }

                if (messages.Count > 0)
                {
                    PageUtils.ShowError(errorPanel, messages);
                    return;
                }

                // Credentials are stored on utils before LoginAsync runs, because the worker calls
                // Login with no arguments.
                this.utils.SetAuthInfo(txtSyraNixLogin.Text, txtSyraNixPwd.Password, txtSyraNixDomain.Text);
                this.LoginAsync(errorPanel);
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonBack, buttonNext));
        }

        /// <summary>
        /// Logs in asynchronously.
        /// </summary>
        /// <param name="errorPanel">The error panel.</param>
        private void LoginAsync(ListView errorPanel)
        {
            // Written by the worker thread and read by the completion handler, which runs only
            // after DoWork has returned.
            SyraNixResult<string> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) => {
                // needHide hides the whole panel during login, so its buttons cannot be clicked;
                // the loader task makes the panel visible again when loading stops.
                this.StartLoading(needHide: true);
                result = this.utils.Login();
            };

            // RunWorkerCompleted is raised on the UI thread because the worker was started there,
            // so this handler can touch controls directly.
            bw.RunWorkerCompleted += (s, evt) =>
            {
                this.StopLoading();
                // Success moves on to access point setup; failure keeps the login page and lists
                // the messages from the result.
                if (result.IsOk)
                {
                    this.LoadStep2_InitAccessPoint();
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);
                }

            };
            // Starts DoWork on a pool thread and returns at once, so the click handler ends while
            // the login runs.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step2 initialize access point.
        /// </summary>
        private void LoadStep2_InitAccessPoint()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_accessPoint"));

            // Holds the access point list. A single entry marked IsNew means one was just created;
            // anything else goes to the chooser.
            SyraNixResult<List<AccessPointInfo>> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) => {
                this.StartLoading();
                result = this.utils.InitAccessPoint();
            };

            bw.RunWorkerCompleted += (s, evt) =>
            {
                this.StopLoading();
                if (result.IsOk)
                {
                    // For example, one returned entry with IsNew set shows the created message,
                    // stores that entry and adds a Next button on this page. An empty list, two
                    // entries, or one existing entry open the chooser instead.
                    if (result.ResultObject.Count == 1 && result.ResultObject[0].IsNew)
                    {
                        // Added through the dispatcher helper even though this handler already
                        // runs on the UI thread; Invoke then runs the action directly.
                        this.AddInPanelAsync(I18N.Get("msg_accessPointCreated"), Brushes.DarkGreen);
                        this.accessPointInfo = result.ResultObject[0];

                        Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep3_ChooseImport(null); });
                        this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                    }
                    else
                    {
                        this.LoadStep2_ChooseAccessPoint(result.ResultObject);
                    }
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);
                }

            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step2 choose access point.
        /// </summary>
        private void LoadStep2_ChooseAccessPoint(List<AccessPointInfo> accessPointInfos)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_chooseAccessPoint"));
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("info_accesspoint_exists"), fontSize: 16));

            // isDefaultName stays true until the first access point named like this machine is
            // found. That entry is checked, and any later match is not.
            bool isDefaultName = true;
            // Maps each radio back to its access point id. The key -1 belongs to the new-entry
            // radio, and -2 below means nothing is checked. Ids must be unique and differ from -1,
            // since Dictionary.Add throws on a repeated key.
            Dictionary<int, RadioButton> accessPointRadios = new Dictionary<int, RadioButton>();

            foreach (AccessPointInfo accessPoint in accessPointInfos)
            {

                bool isDefault = (accessPoint.Name == Environment.MachineName);
                StackPanel accesspointRadio = PageUtils.NewRadio("accessPoints", accessPoint.Name, isDefaultName && isDefault, out RadioButton accesspointRadioElement);
                accessPointRadios.Add(accessPoint.AccessPointId, accesspointRadioElement);
                if (isDefaultName && isDefault)
                {
                    isDefaultName = false;
                }
                this.panel.Children.Add(accesspointRadio);
            }

            // If no existing entry matched the machine name, the new entry is labelled with the
            // plain machine name and preselected. Otherwise it gets a " (2)" suffix and starts
            // unchecked. For example, on machine LAB01 with an existing LAB01 entry, the new entry
            // reads as the localized new tag followed by LAB01 (2).
            StackPanel newAccessPointRadio = PageUtils.NewRadio("accessPoints", $"[{I18N.Get("new")}] {(isDefaultName ? Environment.MachineName : Environment.MachineName + " (2)")}", isDefaultName, out RadioButton newAccessPointRadioElement);
            this.panel.Children.Add(newAccessPointRadio);
            accessPointRadios.Add(-1, newAccessPointRadioElement);

            /// BOUTONS
            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                // Scans the radios in insertion order and takes the first checked one. IsChecked
                // is a nullable bool, so unset values are skipped.
                int selectedId = -2;
                foreach (KeyValuePair<int, RadioButton> kv in accessPointRadios)
                {
                    if (kv.Value.IsChecked.HasValue)
                    {
                        if (kv.Value.IsChecked.Value)
                        {
                            selectedId = kv.Key;
                            break;
                        }
                    }
                }

                if (selectedId == -2)
                {
                    PageUtils.ShowError(errorPanel, I18N.Get("error_accessPointNotSelected"));
                    return;
                }

                // Choosing the new entry asks utils to create another access point in the
                // background and then uses the returned one.
                if (selectedId == -1)
                {
                    SyraNixResult<AccessPointInfo> result = null;

                    /// WAITING EFFECT
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (s, evt) => {
                        this.StartLoading();
                        result = this.utils.ForceNewAccessPoint();
                    };
                    bw.RunWorkerCompleted += (s, evt) =>
                    {
                        this.StopLoading();
                        if (result.IsOk)
                        {
                            this.accessPointInfo = result.ResultObject;
                            this.LoadStep3_ChooseImport(null);
                        }
                        else
                        {
                            PageUtils.ShowError(errorPanel, result.Messages);
                        }

                    };
                    bw.RunWorkerAsync();
                }
                else
                {
                    // Picks the matching entry from the list already loaded; every key other than
                    // -1 came from this list.
                    this.accessPointInfo = accessPointInfos.FirstOrDefault(a => a.AccessPointId == selectedId);
                    this.LoadStep3_ChooseImport(null);
                }
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
        }

        /// <summary>
        /// Loads the step3 choose import.
        /// </summary>
        private void LoadStep3_ChooseImport(IEnumerable<string> messages = null)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_importQuestion"));

            // Messages arrive when the database checks in LoadStep4_0_Init fail, so the user sees
            // why and can answer the question again.
            if(messages != null && messages.Any())
            {
                PageUtils.ShowError(errorPanel, messages);
            }

            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_import_question"), fontSize: 16));

            // Yes starts the import chain: database checks, groups, users, devices, measuring
            // points and data. No skips to the service question.
            Button buttonYes = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_0_Init(); }, I18N.Get("yes"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonYes));

            Button buttonNo = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep5_ChooseInstallService(); }, I18N.Get("no"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNo));
        }

        /// <summary>
        /// Loads the step4 0 init.
        /// </summary>
        private void LoadStep4_0_Init()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            // The error list goes unused here because failures return to the question page with
            // their messages.
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_groups"));

            SyraNixResult<DefaultResult> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) =>
            {
                // The steps run in order and stop at the first failure: first the configuration
                // update, then a database connection test. Each failure becomes a result holding
                // one localized message.
                this.StartLoading();

                if (!utils.UpdateConfigPostgre())
                {
                    result = new SyraNixResult<DefaultResult>(false, new List<string> { I18N.Get("error_updateConfigDatabase") });
                    return;
                }

                if (!this.utils.TestDatabase())
                {
                    result = new SyraNixResult<DefaultResult>(false, new List<string> { I18N.Get("error_connectionDatabase") });
                    return;
                }

                result = new SyraNixResult<DefaultResult>(true);
            };
            bw.RunWorkerCompleted += (s, evt) =>
            {
                this.StopLoading();
                if (result.IsOk)
                {
                    this.LoadStep4_1_Groups();
                }
                else
                {
                    // On failure the question page is rebuilt with the messages, so answering Yes
                    // again reruns both checks.
                    this.LoadStep3_ChooseImport(result.Messages);
                }

            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step4 1 groups.
        /// </summary>
        private void LoadStep4_1_Groups()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_groups"));
            
            SyraNixResult<DefaultResult> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) => {
                this.StartLoading();
                // Returns the counts of created and already present items, plus Ids that are
                // carried as batchIds through the later import pages.
                result = this.utils.ManageGroups();
            };

            bw.RunWorkerCompleted += (s, evt) =>
            {
                StopLoading();
                if (result.IsOk)
                {
                    // Shows the created count in green and, only when it is above zero, the count
                    // of items that were already present.
                    this.AddInPanelAsync(I18N.Get("added_elements", result.ResultObject.NbCreated.ToString()), Brushes.DarkGreen);
                    if (result.ResultObject.NbAlready > 0)
                    {
                        this.AddInPanelAsync(I18N.Get("already_added_elements", result.ResultObject.NbAlready.ToString()));
                    }

                    // The closure reads result when clicked; result is not reassigned after
                    // completion, so this passes the Ids from this run.
                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_2_Users(result.ResultObject.Ids); });
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step4 2 users.
        /// </summary>
        /// <param name="batchIds">The batch ids.</param>
        private void LoadStep4_2_Users(List<Ids> batchIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_users"));

            SyraNixResult<DefaultResult> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) =>
            {
                this.StartLoading();
                // The batch ids are used here and then passed on unchanged to the device page, so
                // the measuring point step still has them.
                result = this.utils.ManageUsers(batchIds);
            };

            bw.RunWorkerCompleted += (s, evt) =>
            {
                StopLoading();
                if (result.IsOk)
                {
                    // A line about user passwords and a blank spacer line appear before the
                    // counts.
                    this.AddInPanelAsync(I18N.Get("userPwdInfo"));
                    this.AddInPanelAsync("");
                    this.AddInPanelAsync(I18N.Get("added_elements", result.ResultObject.NbCreated.ToString()), Brushes.DarkGreen);
                    if (result.ResultObject.NbAlready > 0)
                    {
                        this.AddInPanelAsync(I18N.Get("already_added_elements", result.ResultObject.NbAlready.ToString()));
                    }

                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_3DevicesAndProbes(batchIds); });
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step4 3 devices and probes.
        /// </summary>
        /// <param name="batchIds">The batch ids.</param>
        private void LoadStep4_3DevicesAndProbes(List<Ids> batchIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_devicesAndProbes"));

            SyraNixResult<DefaultResult> result = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) =>
            {
                this.StartLoading();
                // Relies on accessPointInfo set in step 2; the import is tied to that access
                // point's id.
                result = this.utils.ManageDevicesAndProbes(this.accessPointInfo.AccessPointId);
            };

            bw.RunWorkerCompleted += (s, evt) =>
            {
                StopLoading();
                if (result.IsOk)
                {
                    this.AddInPanelAsync(I18N.Get("added_elements", result.ResultObject.NbCreated.ToString()), Brushes.DarkGreen);
                    if (result.ResultObject.NbAlready > 0)
                    {
                        this.AddInPanelAsync(I18N.Get("already_added_elements", result.ResultObject.NbAlready.ToString()));
                    }

                    // Next forwards the group batch ids together with the Ids returned here, and
                    // the measuring point import uses both.
                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_4_MeasuringPointsQuestion(batchIds, result.ResultObject.Ids); });
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);

                    // Retry rebuilds this page and reruns the import with the same batch ids. Skip
                    // continues with an empty device id list, so the measuring point step still
                    // runs.
                    Button buttonRetry = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_3DevicesAndProbes(batchIds); }, I18N.Get("btn_retry"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonRetry));

                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_4_MeasuringPointsQuestion(batchIds, new List<Ids> { }); }, I18N.Get("btn_skip"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step4 4 measuring points.
        /// </summary>
        /// <param name="batchIds">The batch ids.</param>
        /// <param name="measuringSystemByDeviceIds">The measuring system by device ids.</param>
        private void LoadStep4_4_MeasuringPointsQuestion(
            List<Ids> batchIds, 
            List<Ids> measuringSystemByDeviceIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_measuringPoints"));

            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_import_archived"), fontSize: 16));

            // Both buttons lead to the same import page and differ only in the withArchived flag.
            Button buttonYesArchived = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_4_MeasuringPoints(true, batchIds, measuringSystemByDeviceIds); }, I18N.Get("btn_import_measuringPointWithArchived"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonYesArchived));

            Button buttonNoArchived = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_4_MeasuringPoints(false, batchIds, measuringSystemByDeviceIds); }, I18N.Get("btn_import_measuringPointWithoutArchived"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNoArchived));
        }

        /// <summary>
        /// Loads the step4 4 measuring points.
        /// </summary>
        /// <param name="withArchived">Choose to import old mesuring points from previous measuring points intances</param>
        /// <param name="batchIds">The batch ids.</param>
        /// <param name="measuringSystemByDeviceIds">The measuring system by device ids.</param>
        private void LoadStep4_4_MeasuringPoints(bool withArchived, 
            List<Ids> batchIds, 
            List<Ids> measuringSystemByDeviceIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_measuringPoints"));

            MeasuringPointsResult measuringPointsResult = null;

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) => {
                StartLoading();
                // Returns the import result and also the list of source measuring points. The data
                // import iterates that list even when this step's result is skipped.
                measuringPointsResult = this.utils.ManageMeasuringPoints(withArchived, measuringSystemByDeviceIds, batchIds);
            };

            bw.RunWorkerCompleted += (s, evt) =>
            {
                StopLoading();

                SyraNixResult<DefaultResult> result = measuringPointsResult.SyraNixResult;
                if (result.IsOk)
                {
                    AddInPanelAsync(I18N.Get("added_elements", result.ResultObject.NbCreated.ToString()), Brushes.DarkGreen);
                    if (result.ResultObject.NbAlready > 0)
                    {
                        AddInPanelAsync(I18N.Get("already_added_elements", result.ResultObject.NbAlready.ToString()));
                    }

                    // Next passes the source points and the Ids created here; Skip below passes
                    // the same source points with an empty id list.
                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_5_MeasuringPointsDataQuestion(measuringPointsResult.MeasuringPointsLabguard, result.ResultObject.Ids); });
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
                else
                {
                    PageUtils.ShowError(errorPanel, result.Messages);

                    // Retry keeps the archived choice and both id lists.
                    Button buttonRetry = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_4_MeasuringPoints(withArchived, batchIds, measuringSystemByDeviceIds); }, I18N.Get("btn_retry"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonRetry));

                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_5_MeasuringPointsDataQuestion(measuringPointsResult.MeasuringPointsLabguard, new List<Ids> { }); }, I18N.Get("btn_skip"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step4 5 measuring points data question
        /// </summary>
        private void LoadStep4_5_MeasuringPointsDataQuestion(
            List<MeasuringPoint> measuringPointsLabguard, 
            List<Ids> measuringPointsIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_measuresAndEvents"));

            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_measuringPointsDataQuestion"), fontSize: 16));

            // Yes runs the data import point by point; No goes straight to the service question.
            Button buttonYes = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_5_MeasuringPointsData(measuringPointsLabguard, measuringPointsIds); }, I18N.Get("yes"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonYes));

            Button buttonNo = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep5_ChooseInstallService(); }, I18N.Get("no"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNo));
        }

        /// <summary>
        /// Loads the step4 5 measuring points data
        /// </summary>
        private void LoadStep4_5_MeasuringPointsData(
            List<MeasuringPoint> measuringPointsLabguard,
            List<Ids> measuringPointsIds)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_measuresAndEvents"));

            // Collects the points whose import failed. The worker fills it, and the completion
            // handler reads it after DoWork has finished.
            List<MeasuringPoint> measuringPointsLabguardFailed = new List<MeasuringPoint>();

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) => {
                this.StartLoading();

                // Lower bound for imported data, computed once for all points: the current UTC
                // time minus the access point's month count. For example, a count of 6 sets the
                // bound six months before now.
                DateTime fromDateMinMeasuresDateTime = DateTime.UtcNow.AddMonths(-this.accessPointInfo.NbMonthToSave);

                // Progress counter starting at 1, shown as current/total in front of each point's
                // name.
                int current = 1;
                int total = measuringPointsLabguard.Count;
                foreach(MeasuringPoint measuringPoint in measuringPointsLabguard)
                {
                    DateTime startedAt = DateTime.UtcNow;

                    SyraNixResult<MeasuringPointDataResult> result = this.utils.ManageMeasuringPointData(fromDateMinMeasuresDateTime, measuringPoint, measuringPointsIds);

                    // Elapsed time per point, rounded to whole seconds. Math.Round uses banker's
                    // rounding here, so 2.5 s shows as 2 and 3.5 s shows as 4.
                    int seconds = (int)Math.Round((DateTime.UtcNow - startedAt).TotalSeconds, 0);
                    // Each point logs one line from this worker thread, and AddInPanelAsync
                    // marshals it to the UI. A success line looks like "3/10", a tab, the name, a
                    // tab, "120 measures added ; 4 events (2s)".
                    if (result.IsOk)
                    {
                        this.AddInPanelAsync(current.ToString() + "/" + total.ToString() + "\t" +
                            measuringPoint.Name + "\t" +
                            result.ResultObject.NbMeasuresAdded.ToString() + " measures added ; " +
                            result.ResultObject.NbEventsAdded.ToString() + " events " + "(" + seconds.ToString() + "s)", 
                            Brushes.DarkGreen);
                    } else
                    {
                        this.AddInPanelAsync(current.ToString() + "/" + total.ToString() + "\t" +
                            measuringPoint.Name + "\t" +
                            " FAILURE (" + seconds.ToString() + "s)", Brushes.DarkRed);

                        // A failed point is kept so that Retry reruns only the failures.
                        measuringPointsLabguardFailed.Add(measuringPoint);
                    }

                    current++;
                }
            };
            bw.RunWorkerCompleted += (s, evt) =>
            {
                StopLoading();
                // With no failures, a finish message and Next are shown. Otherwise Retry and Skip
                // are offered.
                if (measuringPointsLabguardFailed.Count == 0)
                {
                    this.AddInPanelAsync(I18N.Get("msg_migrationFinished"), Brushes.DarkGreen);

                    Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep5_ChooseInstallService(); });
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                }
                else
                {
                    // Retry calls this method again, and that call creates a new failure list, so
                    // repeated retries narrow down to the points that still fail.
                    Button buttonRetry = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep4_5_MeasuringPointsData(measuringPointsLabguardFailed, measuringPointsIds); }, I18N.Get("btn_retry"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonRetry));
                    Button buttonSkip = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStep5_ChooseInstallService(); }, I18N.Get("btn_skip"));
                    this.panel.Children.Add(PageUtils.NewButtonPanel(buttonSkip));
                }
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step5 choose install service
        /// </summary>
        private void LoadStep5_ChooseInstallService(IEnumerable<string> messages = null)
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_installServiceQuestion"));

            if (messages != null && messages.Any())
            {
                PageUtils.ShowError(errorPanel, messages);
            }

            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_installServiceQuestion"), fontSize: 16));

            Button buttonYes = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                // Cloud mode skips the dispatcher page and goes straight to the folder page; the
                // other-server mode asks for the dispatcher first.
                if (this.utils.IsCloud)
                {
                    this.LoadStep5_1_BaseFolder();
                } else
                {
                    this.LoadStep5_0_Dispatcher();
                }
            }, I18N.Get("yes"));

            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonYes));

            // No ends the wizard without installing the service.
            Button buttonNo = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStepFinished(); }, I18N.Get("no"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNo));
        }

        /// <summary>
        /// Loads the step5 0 dispatcher.
        /// </summary>
        private void LoadStep5_0_Dispatcher()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_syraNixUrl"));

            string currentIP = GetLocalIPAddress();
            TextBlock lblDispatcherAddress = PageUtils.NewLabel(I18N.Get("dispatcherAddress"), fontSize: 16);
            this.panel.Children.Add(lblDispatcherAddress);

            // The address defaults to the machine's first IPv4 address and the port to a fixed
            // value. Both are replaced below by values stored on utils when those are not null.
            TextBox txtDispatcherAddress = PageUtils.NewTextBox(defaultValue: currentIP);
            this.panel.Children.Add(txtDispatcherAddress);

            TextBlock lblDispatcherPort = PageUtils.NewLabel(I18N.Get("dispatcherPort"), fontSize: 16);
            this.panel.Children.Add(lblDispatcherPort);
            StackPanel panelPort = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };

            TextBox txtDispatcherPort = PageUtils.NewTextBox(defaultValue: "13251");
            // The Test button uses the current text of both boxes and only shows a message box; it
            // stores nothing.
            Button testDispatcher = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.TestDispatcher(txtDispatcherAddress.Text, txtDispatcherPort.Text); }, I18N.Get("btn_test"));
            panelPort.Children.Add(txtDispatcherPort);
            panelPort.Children.Add(testDispatcher);


            this.panel.Children.Add(panelPort);

            if (this.utils.DispatcherAddress != null)
            {
                txtDispatcherAddress.Text = this.utils.DispatcherAddress;
            }
            if(this.utils.DispatcherPort != null)
            {
                txtDispatcherPort.Text = this.utils.DispatcherPort;
            }

            /// BOUTONS
            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                List<string> messages = new List<string>();

                if (string.IsNullOrEmpty(txtDispatcherAddress.Text))
                {
                    messages.Add(I18N.Get("error_txtDispatcherIP_required"));
                }

                // The port must parse as an unsigned 16-bit number and print back exactly as
                // typed, which allows 0 to 65535 with no sign, spaces or leading zeros. For
                // example, 13251 passes; 013251 parses but prints back as 13251, so it fails;
                // 70000 does not parse.
                if (string.IsNullOrEmpty(txtDispatcherPort.Text) || !ushort.TryParse(txtDispatcherPort.Text, out ushort port) || port.ToString() != txtDispatcherPort.Text)
                {
                    messages.Add(I18N.Get("error_txtDispatcherPort_requiredInt"));
                }

                if (messages.Count > 0)
                {
                    PageUtils.ShowError(errorPanel, messages);
                    return;
                }

                // Stores the address and port as entered text on utils; the Install branch later
                // writes them into the service configuration.
                this.utils.InitDispatcher(txtDispatcherAddress.Text, txtDispatcherPort.Text);
                this.LoadStep5_1_BaseFolder();
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
        }

        /// <summary>
        /// Loads the step5 1 base folder.
        /// </summary>
        private void LoadStep5_1_BaseFolder()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_syraNixFolder"));

            /// AU DESSUS INPUT
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("installationFolder"), fontSize: 16));

            StackPanel panelFolder = new StackPanel
            {
                Orientation = Orientation.Horizontal
            };
            this.panel.Children.Add(panelFolder);

            string valueText;
            // Uses the folder already stored on utils when one was set earlier, otherwise a fixed
            // default path.
            if (this.utils != null && this.utils.BaseFolder != null)
            {
                valueText = this.utils.BaseFolder.FullName;
            }
            else
            {
                valueText = "C:\\MIVOVEX\\SyraNix";
            }

            TextBox txtBaseFolder = PageUtils.NewTextBox(defaultValue: valueText);
            panelFolder.Children.Add(txtBaseFolder);

            Button btnBrowseBaseFolder = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                // The folder dialog opens at the typed path and updates the box only when the user
                // confirms with OK; the using block disposes the dialog.
                using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog
                {
                    SelectedPath = txtBaseFolder.Text
                })
                {
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        txtBaseFolder.Text = dlg.SelectedPath;
                    }
                }
            }, I18N.Get("action_browse"));
            btnBrowseBaseFolder.Margin = new Thickness(0, 0, 0, 0);

            panelFolder.Children.Add(btnBrowseBaseFolder);

            /// BOUTONS
            Button buttonBack = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                // Back returns to the mode page for Upgrade, which reached this page from there;
                // any other action goes back to the dispatcher page.
                if (this.utils.Action == InstallerUtils.TypeAction.Upgrade) { this.LoadChooseModeStep(); }
                else { this.LoadStep5_0_Dispatcher(); }
            }, I18N.Get("btn_previous"));
            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) =>
            {
                if (string.IsNullOrEmpty(txtBaseFolder.Text))
                {
                    PageUtils.ShowError(errorPanel, new List<string>() { I18N.Get("error_txtBaseFolder_required") });
                    return;
                }

                DirectoryInfo dirInfo = null;

                // A missing folder is created together with its parents. If creation throws, the
                // error is shown and dirInfo stays null, so the page does not advance.
                if (!Directory.Exists(txtBaseFolder.Text))
                {
                    try
                    {
                        dirInfo = Directory.CreateDirectory(txtBaseFolder.Text);
                    } catch (Exception)
                    {
                        PageUtils.ShowError(errorPanel, I18N.Get("error_txtBaseFolder_exceptionInCreation"));
                    }
                } 
                else
                {
                    dirInfo = new DirectoryInfo(txtBaseFolder.Text);
                }

                // Only a created or existing folder is stored on utils before the service step,
                // which builds its ServiceUtils from that folder.
                if (dirInfo != null)
                {
                    this.utils.SetBaseFolder(dirInfo);
                    this.LoadStep5_2_InstallService();
                }
            });
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonBack, buttonNext));
        }

        /// <summary>
        /// Loads the step5 2 install or upgrade service
        /// </summary>
        private void LoadStep5_2_InstallService()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            ListView errorPanel = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("title_installService"));

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) =>
            {
                // Everything below runs on the worker thread, so every message and button goes
                // through the dispatcher.
                StartLoading();

                try
                {
                    // Set by any failed step; it decides whether the final message is red or
                    // green.
                    bool hasError = false;
                    // Built from the folder chosen on the base-folder page.
                    ServiceUtils serviceUtils = new ServiceUtils(this.utils.BaseFolder);

                    if(this.utils.Action == InstallerUtils.TypeAction.Upgrade)
                    {
                        // Upgrade first removes the current service, then copies the binaries
                        // while leaving the existing app config in place, then installs and starts
                        // the service again. The else-if chain stops at the first failure.
                        serviceUtils.RemoveAccessPoint(out string serviceExePath);

                        if (!serviceUtils.CopyBinButNotAppConfig())
                        {
                            this.AddInPanelAsync(I18N.Get("msg_binNotCopied"), Brushes.DarkRed);
                            hasError = true;
                        }
                        else if (!serviceUtils.InstallAndStartAccessPoint(out string errorInstall))
                        {
                            this.AddInPanelAsync(I18N.Get("msg_serviceNotCreated", "SyraNix_AccessPointLabguard", errorInstall), Brushes.DarkRed);
                            hasError = true;
                        }
                        else
                        {
                            this.AddInPanelAsync(I18N.Get("msg_serviceCreated", "SyraNix_AccessPointLabguard"), Brushes.DarkGreen);
                        }

                        this.AddInPanelAsync(string.Empty);
                        this.AddInPanelAsync(I18N.Get("msg_installationFinished"), hasError ? Brushes.DarkRed : Brushes.DarkGreen);

                        // The exit button is created on the UI thread through Invoke. Clicking it
                        // switches to explicit shutdown, shuts the application down and stops the
                        // logger.
                        Application.Current.Dispatcher.Invoke(new Action(() => {
                            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                                Application.Current.Shutdown();
                                Logger.Stop();
                            }, I18N.Get("btn_exit"));
                            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                        }));
                        
                    }
                    else if(this.utils.Action == InstallerUtils.TypeAction.Install)
                    {
                        // Install removes any existing service first, then stops and disables the
                        // other services whose names pass the substring filter below.
                        serviceUtils.RemoveAccessPoint(out string serviceExePath);

                        foreach (ServiceController serviceCtrl in serviceUtils.Services)
                        {
                            // A service qualifies when its name contains the first substring and
                            // none of the three excluded ones. String.Contains compares
                            // case-sensitively, so a name that differs only in case does not
                            // match.
                            if (serviceCtrl.ServiceName.Contains("Labguard") 
                                && !serviceCtrl.ServiceName.Contains("SyraNix") 
                                && !serviceCtrl.ServiceName.Contains("PostGreSql")
                                && !serviceCtrl.ServiceName.Contains("Web"))
                            {
                                serviceUtils.StopService(serviceCtrl);
                                // Each disabled service gets a green line. Failing to change a
                                // start type is reported in red and marks the run as failed, but
                                // the loop carries on with the remaining services.
                                if (serviceUtils.SetStartupType(serviceCtrl.ServiceName, ServiceStartMode.Disabled))
                                {
                                    this.AddInPanelAsync(I18N.Get("msg_serviceDesactivated", serviceCtrl.ServiceName), Brushes.DarkGreen);
                                }
                                else
                                {
                                    this.AddInPanelAsync(I18N.Get("msg_serviceNotDesactivated", serviceCtrl.ServiceName), Brushes.DarkRed);
                                    hasError = true;
                                }
                            }
                        }

                        // Next the binaries are copied, the app config is filled with the chosen
                        // access point and dispatcher values, and the service is installed and
                        // started. The chain stops at the first failing step.
                        if(!serviceUtils.CopyBin())
                        {
                            this.AddInPanelAsync(I18N.Get("msg_binNotCopied"), Brushes.DarkRed);
                            hasError = true;
                        }
                        else if(!serviceUtils.UpdateAppConfig(this.accessPointInfo, this.utils.DispatcherAddress, this.utils.DispatcherPort))
                        {
                            this.AddInPanelAsync(I18N.Get("msg_binNotCopied"), Brushes.DarkRed);
                            hasError = true;
                        }
                        else if (!serviceUtils.InstallAndStartAccessPoint(out string errorInstall))
                        {
                            this.AddInPanelAsync(I18N.Get("msg_serviceNotCreated", "SyraNix_AccessPointLabguard", errorInstall), Brushes.DarkRed);
                            hasError = true;
                        }
                        else
                        {
                            this.AddInPanelAsync(I18N.Get("msg_serviceCreated", "SyraNix_AccessPointLabguard"), Brushes.DarkGreen);
                        }

                        this.AddInPanelAsync(string.Empty);
                        this.AddInPanelAsync(I18N.Get("msg_installationFinished"), hasError ? Brushes.DarkRed : Brushes.DarkGreen);

                        Application.Current.Dispatcher.Invoke(new Action(() => {
                            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                                Application.Current.Shutdown();
                                Logger.Stop();
                            }, I18N.Get("btn_exit"));
                            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                        }));
                    }          
                    

                }
                catch (Exception e)
                {
                    // Any exception is logged and shown, followed by a red finish line and an exit
                    // button.
                    Logger.Exception(e);
                    this.AddInPanelAsync(e.Message, Brushes.DarkRed);
                    this.AddInPanelAsync(string.Empty);
                    this.AddInPanelAsync(I18N.Get("msg_installationFinished"), Brushes.DarkRed);

                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        Button buttonExit = PageUtils.NewButton((object t, RoutedEventArgs args) => {
                            Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                            Application.Current.Shutdown();
                            Logger.Stop();
                        }, I18N.Get("btn_exit"));
                        this.panel.Children.Add(PageUtils.NewButtonPanel(buttonExit));
                    }));
                }
            };
            bw.RunWorkerCompleted += (s, evt) =>
            {
                // Completion only ends the loader; all result output was already added from the
                // worker.
                Logger.Debug("END");
                StopLoading();
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the uninstall service question
        /// </summary>
        private void LoadStepUninstall()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("lbl_uninstallService"));

            // The question is shown in red; No returns to the mode page.
            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_unistall_question"), Brushes.DarkRed, 16));

            /// BOUTONS
            Button buttonYes = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadStepUninstallConfirmed(); }, I18N.Get("yes"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonYes));

            Button buttonNo = PageUtils.NewButton((object t, RoutedEventArgs e) => { this.LoadChooseModeStep(); }, I18N.Get("no"));
            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNo));
        }

        /// <summary>
        /// Loads the uninstall service confirmed
        /// </summary>
        private void LoadStepUninstallConfirmed()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, I18N.Get("lbl_uninstallService"));

            /// WAITING EFFECT
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (s, evt) =>
            {
                StartLoading();

                try
                {
                    ServiceUtils serviceUtils = new ServiceUtils(this.utils.BaseFolder);

                    // Only the Uninstall action acts here, and that action is the only route to
                    // this page.
                    if (this.utils.Action == InstallerUtils.TypeAction.Uninstall)
                    {
                        // The bin folder is deleted only after the service was removed, using the
                        // executable path that removal reports. success covers both steps and
                        // picks the message colour.
                        bool success = serviceUtils.RemoveAccessPoint(out string serviceExePath);
                        if (success)
                        {
                            success = serviceUtils.DeleteBinFolderOfExe(serviceExePath);
                        }

                        this.AddInPanelAsync(string.Empty);
                        this.AddInPanelAsync(I18N.Get("msg_uninstallationFinished"), !success ? Brushes.DarkRed : Brushes.DarkGreen);

                        Application.Current.Dispatcher.Invoke(new Action(() => {
                            Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                                Application.Current.Shutdown();
                                Logger.Stop();
                            }, I18N.Get("btn_exit"));
                            this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
                        }));

                    }               
                }
                catch (Exception e)
                {
                    // Exceptions are logged, and the completion handler still stops the loader.
                    Logger.Exception(e);
                }
            };
            bw.RunWorkerCompleted += (s, evt) =>
            {
                Logger.Debug("END");
                StopLoading();
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the step finished.
        /// </summary>
        private void LoadStepFinished()
        {
            /// PANEL VIDE ET TITRE
            this.panel.Children.Clear();
            // Reached when the service question is answered No. The title is empty, and only the
            // finish message and the exit button appear.
            _ = PageUtils.AddTitleAndErrorPanel(this.panel, string.Empty);

            this.panel.Children.Add(PageUtils.NewLabel(I18N.Get("msg_installationFinished"), Brushes.DarkGreen, 16));

            // Called on the UI thread, where Dispatcher.Invoke runs the action immediately.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                Button buttonNext = PageUtils.NewButton((object t, RoutedEventArgs e) => {
                    Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                    Application.Current.Shutdown();
                    Logger.Stop();
                }, I18N.Get("btn_exit"));
                this.panel.Children.Add(PageUtils.NewButtonPanel(buttonNext));
            }));
        }
        
        /// <summary>
        /// Add a label on the panel
        /// </summary>
        private void AddInPanelAsync(string text, Brush foreground = null)
        {
            // Dispatcher.Invoke is synchronous, so a worker thread waits until the label is added,
            // which keeps lines in call order. From the UI thread the action runs directly.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                this.panel.Children.Add(PageUtils.NewLabel(text, foreground, 16));
            }));
        }

        /// <summary>
        /// Starts the loading.
        /// </summary>
        public void StartLoading(bool needHide = false)
        {
            // Callers invoke this from DoWork on a worker thread, so even hiding the panel is
            // marshalled to the UI thread.
            if(needHide)
            {
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    this.panel.Visibility = Visibility.Hidden;
                }));
            }

            this.isLoading = true;
            // The animation runs in its own pool task that polls isLoading. Each 300 ms tick
            // appends a degree sign until three are shown, then clears the label: empty, one, two,
            // three, empty, a cycle of about 1.2 s.
            Task.Run(() =>
            {
                while (this.isLoading)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        string loader = this.loaderLabel.Content.ToString();
                        if (loader.Length == 3)
                        {
                            this.loaderLabel.Content = string.Empty;
                        }
                        else
                        {
                            this.loaderLabel.Content = loader + "°";
                        }
                    }));
                    
                    Thread.Sleep(300);
                }

                // Once the loop ends, the label is cleared and the panel is made visible, whether
                // or not it was hidden.
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    this.loaderLabel.Content = string.Empty;
                    this.panel.Visibility = Visibility.Visible;
                }));
            });
        }

        /// <summary>
        /// Stops the loading.
        /// </summary>
        public void StopLoading()
        {
            // Only clears the flag. The loader task notices within about one 300 ms tick and then
            // restores the panel.
            this.isLoading = false;
        }

        /// <summary>
        /// Tests the URL syranix.
        /// </summary>
        /// <param name="urlSyraNix">The URL syranix.</param>
        private void TestUrlSyraNix(string urlSyraNix)
        {
            // Same rule as Next on the URL page: non-empty and starting with http in any letter
            // case.
            if (string.IsNullOrEmpty(urlSyraNix) || !urlSyraNix.ToLower().StartsWith("http"))
            {
                MessageBox.Show(I18N.Get("error_txtSyraNixUrl_required"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                // Any exception while building or testing the request counts as a failed test.
                SyraNixRequest syraNixRequest = new SyraNixRequest(urlSyraNix);
                if (syraNixRequest.TestURL())
                {
                    MessageBox.Show(I18N.Get("testOk"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(I18N.Get("testKo"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(I18N.Get("testKo"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Tests the dispatcher address
        /// </summary>
        /// <param name="dispatcherAddress"></param>
        private void TestDispatcher(string dispatcherAddress, string portString)
        {
            if (string.IsNullOrEmpty(dispatcherAddress))
            {
                MessageBox.Show(I18N.Get("error_txtDispatcherIP_required"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same port rule as Next on the dispatcher page, so a value that passes this test also
            // passes Next.
            if (string.IsNullOrEmpty(portString) || !ushort.TryParse(portString, out ushort port) || port.ToString() != portString)
            {
                MessageBox.Show(I18N.Get("error_txtDispatcherPort_requiredInt"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                // The TcpClient constructor connects synchronously. Reaching the next line means
                // the connection was accepted, and any exception is reported as a failed test.
                TcpClient client = new TcpClient(dispatcherAddress, port);
                MessageBox.Show(I18N.Get("testOk"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception)
            {
                MessageBox.Show(I18N.Get("testKo"), string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Gets the local IP address.
        /// </summary>
        /// <returns></returns>
        private string GetLocalIPAddress()
        {
            // Resolves this machine's host name and returns the first IPv4 address in list order.
            // IPv6 entries are skipped, and an empty string is returned when there is no IPv4
            // address.
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }

            return string.Empty;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stops the logger when the window closes.
            Logger.Stop();
        }
    }
}
