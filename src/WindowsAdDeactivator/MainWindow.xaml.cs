/*
 * Hosts the application shell. It resolves the localizer and the first page from the service
 * provider, and sets itself as DataContext so the localized label properties bind. It also handles
 * title-bar actions: showing the About dialog, opening browser links, dragging and closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Controls;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Pages;

namespace WindowsAdDeactivator
{
    public partial class MainWindow : Window
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IStringLocalizer<AppLocalization> _stringLocalizer;
        public String AboutText => _stringLocalizer["Label.About"];
        public String RestartText => _stringLocalizer["Label.AfterRestart"];
        public String PrivacyPolicyText => _stringLocalizer["Label.PrivacyPolicy"];
        public String EulaText => _stringLocalizer["Label.Eula"];

        public MainWindow(IServiceProvider services)
        {
            _serviceProvider = services;
            // Assigned before DataContext is set, because the bound label properties read this
            // field as soon as bindings evaluate.
            _stringLocalizer = services.GetRequiredService<IStringLocalizer<AppLocalization>>();
            InitializeComponent();
            // With the window as its own DataContext, XAML can bind directly to AboutText and the
            // other label properties.
            this.DataContext = this;
            
            // MainActionPage is registered as transient, so this resolve creates a new page
            // instance for the frame.
            MainFrame.Navigate(_serviceProvider.GetRequiredService<MainActionPage>());
        }
        
        private void AboutClick(object sender, MouseButtonEventArgs e)
        {
            // Passes the dialog a localizer resolved again from the container instead of the
            // cached field.
            MaterialDesignThemes.Wpf.DialogHost.Show(
                new AboutDialog(_serviceProvider.GetRequiredService<IStringLocalizer<AppLocalization>>()));
        }
        
        private void EulaClick(object sender, MouseButtonEventArgs e)
        {
            var p = new System.Diagnostics.Process
            {
                StartInfo = {
                    UseShellExecute = true,
                    FileName = "https://links.example/linktarget?product=10109&target=eula"
                }
            };
            // With UseShellExecute the shell opens the address in the default browser rather than
            // treating it as a program.
            p.Start();
        }
        private void PrivacyPolicyClick(object sender, MouseButtonEventArgs e)
        {
            var p = new System.Diagnostics.Process
            {
                StartInfo = {
                    UseShellExecute = true,
                    FileName = "https://links.example/linktarget?product=10109&target=privacypolicy"
                }
            };
            // Same shell launch as the EULA link, with a different target.
            p.Start();
        }

        private void OnTitleBarDrag(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the borderless window while the left button stays down; WPF throws if
            // it is called without that button pressed.
            this.DragMove();
        }
        
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
