/*
 * Exposes the About dialog's localized texts as properties for its XAML bindings, and opens the
 * project's repository page in the default browser when the link is clicked.
 */
using Microsoft.Extensions.Localization;
using System;
using System.Diagnostics;
using System.Windows.Controls;
using WindowsAdDeactivator.Core.Localization;

namespace WindowsAdDeactivator.Controls;

public partial class AboutDialog : UserControl
{
    private readonly IStringLocalizer<AppLocalization> _localizer;

    public String CreditsToText => _localizer["Label.Credits"];
    public String CopyrightTitle => _localizer["Title.Copyright"];
    public String CopyrightText => _localizer["Label.Copyright"]
        .ToString().Replace("{Year}", DateTime.Now.Year.ToString());
    
    public AboutDialog(IStringLocalizer<AppLocalization> localizer)
    {
        _localizer = localizer;
        InitializeComponent();
    }

    private void GitLinkClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // UseShellExecute lets the shell open the address in the default browser; without it,
        // Process.Start would try to run the address as an executable.
        Process.Start(new ProcessStartInfo
        {
            FileName = "https://github.com/example-author/example-project",
            UseShellExecute = true
        });
    }
} 
