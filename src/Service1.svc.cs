/*
 * Implements IService1. RunnerLog and SessionLog are upserts: each looks up a row by SessionID, or
 * creates and adds one, then overwrites the sent fields, stamps the modified time, bumps the
 * modification count and sets the creation time once before saving. Both turn any exception into a
 * returned string, so callers must compare the result against "Success". The readers filter by
 * RunID or TrailID and materialize the list before their context is disposed. Runner data goes
 * through the Runner1 context, and session data goes through TreasureHuntEntities3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace WcfServiceLibrary1
{
    public class Service1 : IService1
    {
        public string RunnerLog(long SessionID, decimal LngCurrent, decimal LatCurrent, long RunID, string Name, string Status)
        {
            try
            {
                using (Runner1 f = new Runner1())
                {
                    var currentRunner = from s in f.Runners where s.SessionID == SessionID select s;
                    Runner r;

                    // Count() and Single() each run a query. If more than one row shares this
                    // SessionID, Single() throws, and the catch below returns that exception's
                    // message.
                    if (currentRunner.Count() > 0)
                    {
                        r = currentRunner.Single();
                    }
                    else
                    {
                        r = new Runner();
                        // The new object is added before its fields are set. This works because
                        // the context tracks the object reference, so the values assigned below
                        // are still inserted by SaveChanges.
                        f.Runners.Add(r);
                    }

                    r.SessionID = SessionID;
                    r.LngCurrent = LngCurrent;
                    r.LatCurrent = LatCurrent;
                    r.RunID = RunID;
                    r.Name = Name;
                    r.Status = Status;

                    r.DateTimeModified = System.DateTime.Now;

                    // ModifiedCount is nullable, and null > 0 evaluates to false, so a new row or
                    // a null count starts at 1. An existing count of 3 becomes 4.
                    if (r.ModifiedCount > 0)
                    {
                        r.ModifiedCount = r.ModifiedCount + 1;
                    }
                    else
                    {
                        r.ModifiedCount = 1;
                    }

                    // The creation time is set only while it is null, so later calls for the same
                    // SessionID keep the first timestamp.
                    if (!r.DateTimeCreate.HasValue)
                    {
                        r.DateTimeCreate = System.DateTime.Now;
                    }

                    f.SaveChanges();

                    return "Success";
                }
            }
            catch (Exception e)
            {
                // Query and save errors reach the caller as an ordinary string result rather than
                // a service fault.
                return e.Message;
            }
        }
        
        public string SessionLog(long SessionID, decimal LngCurrent, decimal LatCurrent, int ScoreCurrent, long TrailID, string Name)
        {
            try
            {
                // Sessions are read and written through TreasureHuntEntities3, which exposes the
                // same Session entity type.
                using (TreasureHuntEntities3 f = new TreasureHuntEntities3())
                {
                    var currentSession = from s in f.Sessions where s.SessionID == SessionID select s;
                    Session p;

                    if (currentSession.Count() > 0)
                    {
                        p = currentSession.Single();
                    }
                    else
                    {
                        p = new Session();
                        f.Sessions.Add(p);
                    }

                    p.SessionID = SessionID;
                    p.LngCurrent = LngCurrent;
                    p.LatCurrent = LatCurrent;
                    p.ScoreCurrent = ScoreCurrent;
                    p.TrailID = TrailID;
                    p.Name = Name;

                    p.DateTimeModified = System.DateTime.Now;

                    // Same counting rule as RunnerLog: a null or zero count becomes 1, and
                    // otherwise it increases by one.
                    if (p.ModifiedCount > 0)
                    {
                        p.ModifiedCount = p.ModifiedCount + 1;
                    }
                    else
                    {
                        p.ModifiedCount = 1;
                    }

                    if (!p.DateTimeCreate.HasValue)
                    {
                        p.DateTimeCreate = System.DateTime.Now;
                    }

                    f.SaveChanges();

                    return "Success";
                }
            }
            catch(Exception e)
            {
                return e.Message;
            }
        }

        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        public List<Runner> GetRunners(long RunID)
        {
            using (Runner1 f = new Runner1())
            {
                var currentRunners = from s in f.Runners
                                     where s.RunID == RunID
                                     select s;

                // ToList runs the query while the context is still open. No matching rows gives an
                // empty list. This method has no try block, so database errors propagate to the
                // caller.
                return currentRunners.ToList<Runner>();
            }
        }

        public List<Session> GetSessions(long TrailID)
        {
            using (TreasureHuntEntities3 f = new TreasureHuntEntities3())
            {
                var currentSessions = from s in f.Sessions
                                      where s.TrailID == TrailID
                                      select s;

                return currentSessions.ToList<Session>();
            }
        }

        /// <summary>
        /// A null argument throws ArgumentNullException. Otherwise "Suffix" is appended only when
        /// BoolValue is true, so the default "Hello " becomes "Hello Suffix".
        /// </summary>
        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
}
