using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using QuaraLin;

namespace QuaraLin;

public class SaberSettingsView : UserControl
{
    /// <summary>
    /// Named in the XAML so each panel's IsExpanded can bind to its IsChecked.
    /// </summary>
    internal LHSwitch ShowCalibrationSwitch;
    internal LHSwitch ShowDebugSwitch;
    internal LHSwitch ShowAudioCalibrationSwitch;

    public SaberSettingsView() => InitializeComponent(true);

    /// <summary>
    /// The three fields are assigned in all paths, but each stays null when the control has no name
    /// scope or the name is absent.
    /// </summary>
    [MemberNotNull("ShowCalibrationSwitch", "ShowDebugSwitch", "ShowAudioCalibrationSwitch")]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load((object)this);
        SaberSettingsView saberSettingsView = this;
        INameScope nameScope1 = NameScopeExtensions.FindNameScope((ILogical)this);
        LHSwitch calibrationSwitch = nameScope1 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope1, "ShowCalibrationSwitch") : (LHSwitch)null;
        saberSettingsView.ShowCalibrationSwitch = calibrationSwitch;
        SaberSettingsView saberSettingsView1 = this;
        INameScope nameScope2 = NameScopeExtensions.FindNameScope((ILogical)this);
        LHSwitch debugSwitch = nameScope2 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope2, "ShowDebugSwitch") : (LHSwitch)null;
        saberSettingsView1.ShowDebugSwitch = debugSwitch;
        SaberSettingsView saberSettingsView2 = this;
        INameScope nameScope3 = NameScopeExtensions.FindNameScope((ILogical)this);
        LHSwitch audioCalibrationSwitch = nameScope3 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope3, "ShowAudioCalibrationSwitch") : (LHSwitch)null;
        saberSettingsView2.ShowAudioCalibrationSwitch = audioCalibrationSwitch;
    }
}
