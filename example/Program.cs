// Runs every job of the library against the stand-in in stubs/:
//     dotnet run --project example -- IMAGE SERIAL...
using System;
using DS5Lib;
using DS5Stub;

// Needs an image path and at least one serial; with fewer arguments it prints the usage and exits
// with 2.
if (args.Length < 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- IMAGE SERIAL...");
    return 2;
}

StubApplication server = new StubApplication();
Application app = server;
foreach (string serial in args[1..])
{
    Device plugged = server.Attach(serial);
    plugged.Disconnected += () => Console.WriteLine($"heard: {serial} disconnected");
    plugged.Changed += () => Console.WriteLine($"heard: {serial} changed");
}
// This handler is added after the loop, so the Attach calls above are heard by no one; it first
// fires when CyclePort plugs the unit back in.
app.OnDS5Added += () => Console.WriteLine("heard: a unit was added");
app.OnDS5Removed += () => Console.WriteLine("heard: a unit was removed");

// Devices returns the list from the last refresh; without this call it is the empty one made at
// construction.
app.RefreshDevices();
DS5Lib.ICollection units = app.Devices();
Console.WriteLine($"{units.Count} units:");
foreach (object unit in units)
{
    Console.WriteLine($"  {unit}");
}

Device first = (Device) app.Device(args[1]);
Console.WriteLine($"looked up {args[1]}: {first}");
Console.WriteLine("cycling its port");
// Prints this unit's disconnected line, then "a unit was removed", then "a unit was added".
first.CyclePort();

Console.WriteLine($"programming {args[0]}");
FirmwareUpdate update = (FirmwareUpdate) first.OpenFirmwareUpdate(args[0]);
update.OnProgress += (stage, maxStages, description, status) =>
    Console.WriteLine($"  stage {stage}/{maxStages} {description}: {(status ? "ok" : "failed")}");
update.OnComplete += status => Console.WriteLine($"firmware update {(status ? "succeeded" : "failed")}");
// A readable, non-empty image prints stages 1 to 3, then the unit's changed line, then success; a
// missing or empty file stops at a failed stage 1.
update.ProgramDevice();

Control control = new StubControl
{
    InputMode = EnInputMode.enIMGroundReference,
    InputVoltageRange = EnInputVoltageRange.enIVR5V0,
    OutputRange = EnOutputRange.enOR25mA,
};
Control copy = (Control) control.Clone();
Console.WriteLine($"copy equal to the control: {copy.Equal(control)}");

IPersistStream persist = (IPersistStream) control;
persist.GetClassID(out Guid classId);
persist.GetSizeMax(out _ULARGE_INTEGER size);
persist.IsDirty();
StubStream stream = new StubStream();
persist.Save(stream, 1);
Console.WriteLine($"saved {classId}: {size.QuadPart} bytes at most");
// Save left the position at the end, where Load would read nothing, so this seeks back to offset 0
// from the start.
stream.RemoteSeek(new _LARGE_INTEGER(), 0, out _);
Control loaded = new StubControl();
((IPersistStream) loaded).Load(stream);
Console.WriteLine($"loaded equal to the control: {loaded.Equal(control)}");
return 0;
