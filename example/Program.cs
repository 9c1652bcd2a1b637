// The start: does the host's part (a project, and the redundancy object placed in it), then calls the jobs.
using System;
using System.Collections.Generic;
using System.Linq;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Redundancy;

const int nProject = 1;
Guid Add(Guid parentGuid, string stName, IObject obj) => ObjectManager.AddObject(nProject, parentGuid, stName, obj).ObjectGuid;
string Names(List<Guid> guids) => string.Join(", ", guids.Select(g => ObjectManager.GetObject(nProject, g).Name));

Guid appGuid = Add(Guid.Empty, "Application", new ApplicationObject());
Guid gvlGuid = Add(appGuid, "GVL_Local", new GVLObject());
Add(appGuid, "PLC_PRG", new POUObject { IsProgram = true });
Add(appGuid, "RedundancyTask", new TaskObject { Interval = 20 });
// Under no application, so it counts as global.
Add(Guid.Empty, "GVL_Global", new GVLObject());
Add(Guid.Empty, "PRG_Global", new POUObject { IsProgram = true });

var redundObj = new RedundancyObject();
// Placing the object sets its MetaObject, which area registration and the GVL and program lists
// read, so it must come before them.
Add(appGuid, "Redundancy", redundObj);
redundObj.Settings.RedundancyTaskName = "RedundancyTask";
redundObj.Settings.StandbyWaitTime = 100;

// The first id is 1; ids come from one counter shared by all area kinds.
long id = redundObj.RegisterRedundantArea("%MW0", 16);
IRedundantArea area = redundObj.GetRedundantArea(id);
Console.WriteLine($"Redundant area {id}: start {area.Start}, size {area.Size}");
id = redundObj.RegisterNonRedundantArea(gvlGuid);
INonRedundantArea nonRedundantArea = redundObj.GetNonRedundantArea(gvlGuid);
Console.WriteLine($"Non-redundant area {id}: {nonRedundantArea.Name} ({nonRedundantArea.ObjectType})");
Console.WriteLine($"Local GVLs: {Names(redundObj.GetLocalGVLs())}");
Console.WriteLine($"Global GVLs: {Names(redundObj.GetGlobalGVLs())}");
Console.WriteLine($"Local programs: {Names(redundObj.GetLocalPrograms())}");
Console.WriteLine($"Global programs: {Names(redundObj.GetGlobalPrograms())}");
// Task interval plus standby wait: 20 + 100 = 120 ms.
Console.WriteLine($"Lock timeout: {redundObj.Settings.GetLockTimeout(nProject, appGuid)} ms");
