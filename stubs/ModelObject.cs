// Stand-in for the Tekla Structures Open API (Tekla.Structures.Model): the base of all model
// objects, with insert, modify, select and delete on the open model, phases and user-defined
// attributes.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Model
{
    public abstract class ModelObject
    {
        public Identifier Identifier { get; set; } = new Identifier();

        internal Phase Phase { get; set; }
        internal Dictionary<string, string> UserProperties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Adds the object to the open model under the next free ID.
        /// </summary>
        public virtual bool Insert()
        {
            Session session = Session.Open();
            if (session == null)
                return false;
            session.Add(this);
            return true;
        }

        /// <summary>
        /// The model keeps this very object, so its changes are already in place.
        /// </summary>
        public bool Modify()
        {
            return IsInserted();
        }

        public bool Select()
        {
            return IsInserted();
        }

        public bool Delete()
        {
            return IsInserted() && Session.Open().Objects.Remove(Identifier.ID);
        }

        public bool SetPhase(Phase phase)
        {
            Phase = phase;
            return true;
        }

        public bool GetPhase(out Phase phase)
        {
            phase = Phase ?? new Phase();
            return Phase != null;
        }

        public bool SetUserProperty(string name, string value)
        {
            UserProperties[name] = value;
            return true;
        }

        public bool GetAllUserProperties(ref Hashtable values)
        {
            foreach (KeyValuePair<string, string> property in UserProperties)
                values[property.Key] = property.Value;
            return true;
        }

        private bool IsInserted()
        {
            Session session = Session.Open();
            return session != null && session.Contains(this);
        }
    }

    public class Phase
    {
        public string PhaseName { get; set; } = "";
        public int PhaseNumber { get; set; }
        public string PhaseComment { get; set; } = "";

        /// <summary>
        /// Adds the phase to the open model, which holds one phase per number.
        /// </summary>
        public bool Insert()
        {
            Session session = Session.Open();
            if (session == null || session.Phases.ContainsKey(PhaseNumber))
                return false;
            session.Phases.Add(PhaseNumber, this);
            return true;
        }

        /// <summary>
        /// Reads the name and comment of the open model's phase with this number.
        /// </summary>
        public bool Select()
        {
            Session session = Session.Open();
            Phase stored;
            if (session == null || !session.Phases.TryGetValue(PhaseNumber, out stored))
                return false;
            PhaseName = stored.PhaseName;
            PhaseComment = stored.PhaseComment;
            return true;
        }
    }
}
