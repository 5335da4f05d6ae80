/*
 * Runs each job a program does through the DS5Lib interfaces over a new StubApplication: listing
 * units, hearing unit and application events, cycling a port, updating firmware, and storing a
 * control's settings. The stub's Attach and Detach plug and unplug units and raise the events that
 * the handlers record in a list. Each test then checks the order of what was heard and the state
 * that results. WithImage gives the firmware tests a temporary image file and deletes it
 * afterwards.
 */
namespace DS5Lib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DS5Stub;
    using Xunit;

    /// <summary>
    /// One test a job, through the DS5Lib interfaces as a program uses them.
    /// </summary>
    public class JobTests
    {
        private readonly StubApplication server = new StubApplication();

        [Fact]
        public void ListsTheUnitsAndPicksOne()
        {
            this.server.Attach("A1");
            this.server.Attach("B2");
            Application app = this.server;

            // Devices shows only the units present at the last refresh, so both Attach calls must
            // come first. Positions follow attach order: A1 at 0 and B2 at 1.
            app.RefreshDevices();
            ICollection units = app.Devices();

            Assert.Equal(2, units.Count);
            Assert.Same(app, units.Application);
            // A string looks a unit up by serial and an int by position, and both return the same
            // objects that the collection holds.
            Assert.Same(units[1], app.Device("B2"));
            Assert.Same(units[0], app.Device(0));
            Assert.Equal(new[] { units[0], units[1] }, units.Cast<object>());
        }

        [Fact]
        public void HearsUnitsAddedAndRemoved()
        {
            Application app = this.server;
            List<string> heard = new List<string>();
            _IApplicationEvents_OnDS5AddedEventHandler added = () => heard.Add("added");
            app.OnDS5Added += added;
            app.OnDS5Removed += () => heard.Add("removed");

            StubDevice unit = this.server.Attach("A1");
            this.server.Detach(unit);
            // After this remove, attaching B2 is heard by no one, so the list ends with the
            // removed entry.
            app.OnDS5Added -= added;
            this.server.Attach("B2");

            Assert.Equal(new[] { "added", "removed" }, heard);
        }

        [Fact]
        public void HearsAUnitChangeAndDisconnect()
        {
            Device unit = this.server.Attach("A1");
            List<string> heard = new List<string>();
            unit.Changed += () => heard.Add("changed");
            unit.Disconnected += () => heard.Add("disconnected");

            // A successful program stores the image and raises Changed; the Detach that follows
            // raises Disconnected.
            WithImage(new byte[] { 1, 2, 3 }, path => ((FirmwareUpdate) unit.OpenFirmwareUpdate(path)).ProgramDevice());
            this.server.Detach((StubDevice) unit);

            Assert.Equal(new[] { "changed", "disconnected" }, heard);
        }

        [Fact]
        public void CyclingThePortDropsAndReattachesTheUnit()
        {
            Application app = this.server;
            Device unit = this.server.Attach("A1");
            List<string> heard = new List<string>();
            unit.Disconnected += () => heard.Add("disconnected");
            app.OnDS5Removed += () => heard.Add("removed");
            app.OnDS5Added += () => heard.Add("added");

            // CyclePort detaches and replugs the same unit, which raises Disconnected, then
            // OnDS5Removed, then OnDS5Added. The refresh puts the unit back in the list for the
            // lookup below.
            unit.CyclePort();
            app.RefreshDevices();

            Assert.Equal(new[] { "disconnected", "removed", "added" }, heard);
            Assert.Same(unit, app.Device("A1"));
        }

        [Fact]
        public void UpdatesTheFirmware()
        {
            StubDevice unit = this.server.Attach("A1");
            byte[] image = { 9, 8, 7, 6 };
            List<string> heard = new List<string>();

            WithImage(image, path =>
            {
                FirmwareUpdate update = (FirmwareUpdate) ((Device) unit).OpenFirmwareUpdate(path);
                update.OnProgress += (stage, max, description, status) => heard.Add($"{stage}/{max} {description} {status}");
                update.OnComplete += status => heard.Add($"complete {status}");
                update.ProgramDevice();
            });

            Assert.Equal(new[] { "1/3 read True", "2/3 write True", "3/3 verify True", "complete True" }, heard);
            Assert.Equal(image, unit.Firmware);
        }

        [Fact]
        public void AMissingImageFailsAndChangesNothing()
        {
            Device unit = this.server.Attach("A1");
            List<string> heard = new List<string>();
            unit.Changed += () => heard.Add("changed");
            // A random name in the temp folder names no file, so reading it throws
            // FileNotFoundException, an IOException, and the update goes on with an empty image.
            FirmwareUpdate update = (FirmwareUpdate) unit.OpenFirmwareUpdate(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            update.OnProgress += (stage, max, description, status) => heard.Add($"{stage} {status}");
            update.OnComplete += status => heard.Add($"complete {status}");

            update.ProgramDevice();

            // Stage 1 fails on the empty image, which raises OnComplete(false) and returns before
            // Store, so Changed is never heard and Firmware stays null.
            Assert.Equal(new[] { "1 False", "complete False" }, heard);
            Assert.Null(((StubDevice) unit).Firmware);
        }

        [Fact]
        public void CopiesComparesAndStoresAControlsSettings()
        {
            Control control = new StubControl
            {
                InputMode = EnInputMode.enIMHalfNegativeReference,
                InputVoltageRange = EnInputVoltageRange.enIVR10V0,
                OutputRange = EnOutputRange.enOR50mA,
            };
            Control copy = (Control) control.Clone();
            Control other = new StubControl();
            IPersistStream persist = (IPersistStream) control;
            StubStream stream = new StubStream();

            persist.GetClassID(out Guid classId);
            persist.IsDirty();
            persist.GetSizeMax(out _ULARGE_INTEGER size);
            persist.Save(stream, 1);
            // A zero move from the current position reports that position, the count of bytes Save
            // wrote, which must match GetSizeMax.
            stream.RemoteSeek(new _LARGE_INTEGER(), 1, out _ULARGE_INTEGER end);
            // Rewinds to the start so that Load reads the saved bytes rather than nothing from the
            // end.
            stream.RemoteSeek(new _LARGE_INTEGER(), 0, out _);
            // Taken before Load, so the later asserts show that Load changed other, not that it
            // already matched.
            bool differedBeforeLoad = !other.Equal(control);
            ((IPersistStream) other).Load(stream);

            Assert.True(copy.Equal(control));
            Assert.True(differedBeforeLoad);
            Assert.True(other.Equal(control));
            Assert.Equal(typeof(ControlClass).GUID, classId);
            Assert.Equal(size.QuadPart, end.QuadPart);
        }

        private static void WithImage(byte[] image, Action<string> use)
        {
            // GetTempFileName creates an empty file, and the finally deletes it even when use
            // throws.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, image);
                use(path);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
