// Claims CONTRACT001 for user sa in an in-memory company database (SQLite with dbo attached), reads
// the claim as sa and as bob, and releases it. Run from the repository root after ./build.sh.
LoadAssembly("/usr/lib/mono/4.5/Mono.Data.Sqlite.dll");
LoadAssembly("artifacts/bin/LannoTro.ActivityTracking/debug/LannoTro.ActivityTracking.dll");
using Mono.Data.Sqlite;
using LannoTro.ActivityTracking;
var db = new SqliteConnection("Data Source=:memory:");
db.Open();
var cmd = db.CreateCommand();
cmd.CommandText = "ATTACH DATABASE ':memory:' AS dbo;" + System.IO.File.ReadAllText("src/LannoTro/ActivityTracking/EBSACTIVITY.sql");
Console.WriteLine("tables created: " + (cmd.ExecuteNonQuery() >= 0)); // creates [dbo].[EBSACTIVITY]
var activity = new Activity(db, "CONTRACT001", "sa");
activity.Lock();
Console.WriteLine("locked by sa, for sa: " + (activity.Status == ActivityStatus.Locked));
Console.WriteLine("locked by sa, for bob: " + (new Activity(db, "CONTRACT001", "bob").Status == ActivityStatus.LockedOther));
activity.Unlock();
Console.WriteLine("after Unlock, no activity: " + (activity.Status == ActivityStatus.NoActivity));
