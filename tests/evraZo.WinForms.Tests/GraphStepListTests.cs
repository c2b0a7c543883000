/*
 * Checks how the dim-graph controls turn LedOpModeDimItem records into steps and back again. The
 * four-channel step list maps each item's times, brightness values and colour indexes onto one
 * step. The four-channel tab control keeps a count of steps across its day tabs, and that count
 * must drop when a tab is removed. The smart-wire tab control must write back what it loaded, with
 * days and motion values filled in its own way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using evraZo.WinForms.LedOperationMode.FourChannelDimGraph;
using evraZo.WinForms.LedOperationMode.SmartWireGraph;
using Xunit;

namespace evraZo.WinForms.Tests
{
    public class GraphStepListTests
    {
        [Fact]
        public void FourChannelDimGraphStepList_LoadsBrightnessTimesAndColours()
        {
            var list = new FourChannelDimGraphStepList();

            list.LoadItems(new List<LedOpModeDimItem>
            {
                new LedOpModeDimItem
                {
                    TurnOnTime = new TimeSpan(20, 0, 0), TurnOffTime = new TimeSpan(5, 30, 0), LedBrightness = 40,
                    MotionLedBrightness = 90, ColorIndexBrightness = 2, ColorIndexMotion = 3
                }
            });

            FourChannelDimGraphStep step = Assert.Single(list);
            Assert.Equal(40, step.LedBrightness);
            Assert.Equal(90, step.MotionLedBrightness);
            // A motion brightness of its own (90) is expected to keep the step off the base motion
            // brightness.
            Assert.False(step.IsBaseMotionLedBrightness);
            Assert.Equal(2, step.ColorBrightness);
            Assert.Equal(3, step.ColorMotion);
            // StartTime and EndTime are compared only by time of day, and this step runs from
            // 20:00 to 05:30, across midnight.
            Assert.Equal(new TimeSpan(20, 0, 0), step.StartTime.TimeOfDay);
            Assert.Equal(new TimeSpan(5, 30, 0), step.EndTime.TimeOfDay);
        }

        [Fact]
        public void FourChannelDimGraphTabControl_StopsCountingTheStepsOfADeletedTab()
        {
            // MaxStepsCount is set before loading. Two items with one day each are loaded, one for
            // Monday and one for Tuesday.
            using (var graph = new FourChannelDimGraphTabControl { MaxStepsCount = 2 })
            {
                graph.LoadDimSteps(new List<LedOpModeDimItem>
                {
                    new LedOpModeDimItem { Days = WeekDays.Monday, TurnOnTime = new TimeSpan(19, 0, 0), TurnOffTime = new TimeSpan(23, 0, 0), LedBrightness = 50 },
                    new LedOpModeDimItem { Days = WeekDays.Tuesday, TurnOnTime = new TimeSpan(20, 0, 0), TurnOffTime = new TimeSpan(23, 0, 0), LedBrightness = 30 }
                });
                // The lambda is declared as null first so that its body can call itself. It yields
                // every control at any depth below the given one, because Controls lists only
                // direct children.
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));

                // the user unchecks the only day of the Monday tab, which deletes the tab
                all(graph).OfType<evneRo.FlatCheckBox>().Single(c => c.Checked && c.Tag is WeekDays d && d == WeekDays.Monday).Checked = false;

                // Of the two loaded steps, only the Tuesday one is still counted.
                Assert.Equal(1, graph.DimItemCount);
            }
        }

        [Fact]
        public void SmartWireGraphTabControl_SavesTheStepsItLoaded()
        {
            using (var graph = new SmartWireGraphTabControl { MaxStepsCount = 4 })
            {
                var steps = new List<LedOpModeDimItem>
                {
                    new LedOpModeDimItem { TurnOnTime = new TimeSpan(19, 0, 0), TurnOffTime = new TimeSpan(23, 0, 0), LedBrightness = 3, MotionLedBrightness = 7 },
                    new LedOpModeDimItem { TurnOnTime = new TimeSpan(23, 0, 0), TurnOffTime = new TimeSpan(6, 0, 0), LedBrightness = 1, DisableMotionDetection = true }
                };

                // The second step runs from 23:00 to 06:00, past midnight, and has motion
                // detection switched off.
                graph.LoadDimSteps(steps);
                var saved = graph.SaveDimSteps().ToList();

                Assert.Equal(2, saved.Count);
                Assert.Equal(new TimeSpan(19, 0, 0), saved[0].TurnOnTime);
                Assert.Equal(new TimeSpan(23, 0, 0), saved[0].TurnOffTime);
                Assert.Equal(3, saved[0].LedBrightness);
                Assert.Equal(7, saved[0].MotionLedBrightness);
                // A step without motion detection is written with 254 as its motion scene.
                Assert.True(saved[1].DisableMotionDetection);
                Assert.Equal(254, saved[1].MotionLedBrightness);
                // Neither item sets Days, yet every saved item carries WeekDays.Everyday.
                Assert.All(saved, item => Assert.Equal(WeekDays.Everyday, item.Days));
            }
        }
    }
}
