/*
 * Tests check three things: the volume slider reaches the mixer through its scroll handler and the
 * next form start shows the new level, SetVolume clamps values to 0 through 65535, and a failed
 * GetMixer lookup reports -1.
 */
using System;
using System.Windows.Forms;
using Volume = PC_VolumeControl.VolumeControl;
using VideoPlayer;
using Xunit;

public class VolumeTests
{
    [Fact]
    public void TheSliderSetsTheMasterVolumeAndTheNextStartShowsIt()
    {
        using (FormMain form = Ui.Start(""))
        {
            TrackBar slider = Ui.Get<TrackBar>(form, "tbVolume");
            slider.Value = 40000;
            // Setting Value in code does not raise Scroll, so the handler is called directly to
            // push the level to the mixer.
            Ui.Call(form, "tbVolume_Scroll", slider, EventArgs.Empty);
        }
        Assert.Equal(40000, Volume.GetVolume());

        using (FormMain form = Ui.Start(""))
        {
            Assert.Equal(40000, Ui.Get<TrackBar>(form, "tbVolume").Value);
        }
    }

    [Fact]
    public void SetVolumeClampsToTheControlsBounds()
    {
        Ui.NewFolder(); // the mixer's level file is the tests' own
        Volume.SetVolume(70000);
        Assert.Equal(65535, Volume.GetVolume());
        Volume.SetVolume(-5);
        Assert.Equal(0, Volume.GetVolume());
    }

    [Fact]
    public void AControlTheMixerLineLacksReadsAsMinusOne()
    {
        object[] args = { 0, 4, 0x50030002, null, null }; // mixer 0, speakers, not the volume control
        Assert.False((bool)Ui.Call(new Volume(), "GetMixer", args));
        // The test reads the level from the args array after the call.
        Assert.Equal(-1, args[4]);
    }
}
