/*
 * Checks that the view model's probe select command steps the probe number through 1, 2, 3 and
 * back, and changes its label with it.
 */
using System.Collections.Generic;
using NovelPPMManualControlBox.ViewModel;
using Xunit;

namespace NovelPPMManualControlBox.Tests
{
    public class ProbeSelectTests
    {
        [Fact]
        public void ProbeSelectCommandCyclesTheProbeAndItsLabel()
        {
            var viewModel = new PPMManualControlViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Assert.Equal(1, viewModel.Detx);
            Assert.Equal("探头1", viewModel.SpectCont);
            var seen = new List<string>();
            for (int press = 0; press < 3; press++)
            {
                viewModel.ProbeSelectCommand.Execute(null);
                seen.Add(viewModel.Detx + " " + viewModel.SpectCont);
            }

            // Starting from probe 1, three presses go to 2, to 3, then wrap to 1. At 3 the label
            // names both probes.
            Assert.Equal(new[] { "2 探头2", "3 探头1,2", "1 探头1" }, seen);
            // Exactly one notification per press, each for SpectCont, so any Detx notification
            // fails this.
            Assert.Equal(new[] { "SpectCont", "SpectCont", "SpectCont" }, changed);
        }
    }
}
