/*
 * Loads the control's XAML markup, then looks up three named switches in its name scope and stores
 * them in fields.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using QuaraLin;

namespace QuaraLin;

public class SaberSettingsView : UserControl
{
    internal LHSwitch ShowCalibrationSwitch;
    internal LHSwitch ShowDebugSwitch;
    internal LHSwitch ShowAudioCalibrationSwitch;

    public SaberSettingsView() => InitializeComponent(true);

    /// <summary>
    /// With loadXaml false, the markup is not loaded before the three lookups run.
    /// </summary>
    [MemberNotNull("ShowCalibrationSwitch", "ShowDebugSwitch", "ShowAudioCalibrationSwitch")]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        INameScope nameScope1 = NameScopeExtensions.FindNameScope(this);
        ShowCalibrationSwitch = nameScope1 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope1, "ShowCalibrationSwitch") : null;
        INameScope nameScope2 = NameScopeExtensions.FindNameScope(this);
        ShowDebugSwitch = nameScope2 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope2, "ShowDebugSwitch") : null;
        INameScope nameScope3 = NameScopeExtensions.FindNameScope(this);
        ShowAudioCalibrationSwitch = nameScope3 != null ? NameScopeExtensions.Find<LHSwitch>(nameScope3, "ShowAudioCalibrationSwitch") : null;
    }
}
