/*
 * Defines the fixed vocabulary of rule conditions as two value types, operators and subjects, each
 * a pair of a display label and a category string. Equality means that both the label and the
 * category match. Each class exposes public static instances for its built-in labels and static
 * lists grouping them by the category names "State", "String", "Date" and "Size", and both classes
 * use the same four names. Because Equals, == and != compare Label and Category rather than
 * references, an operator or subject read back from XML compares equal to the static instance with
 * the same pair. Only Label and Category are written to XML; the static members are marked
 * XmlIgnore.
 */
using System;

namespace VisualDocs.Configuration
{
    #region RuleConditionOperatorClass

    /// <summary>
    /// An operator of a rule condition for coloring documents in editors and documents group in Solution Explorer
    /// </summary>
    public class RuleConditionOperator
    {
        /// <summary>
        /// Builds an operator from a display label and a category. No validation is done, so null
        /// or unlisted strings are stored as given and simply match no static operator.
        /// </summary>
        public RuleConditionOperator(string aLabel, string aCategory)
        {
            Label = aLabel;
            Category = aCategory;
        }
        /// <summary>
        /// Without arguments, the operator starts with the label and category of
        /// s_STATE_ANYDOCUMENT, so it equals that static operator until its properties are set.
        /// Being private, it can only be invoked from inside the class or through reflection.
        /// </summary>
        private RuleConditionOperator()
        {
            Label = RuleConditionOperator.s_STATE_ANYDOCUMENT.Label;
            Category = RuleConditionOperator.s_STATE_ANYDOCUMENT.Category;
        }
        
        /// <summary>
        /// Uses the 'as' cast, so null or an object of another type, including a
        /// RuleConditionSubject with the same texts, yields false. Otherwise both strings must
        /// match exactly. For example, ("is active", "Size") does not equal s_STATE_ACTIVE.
        /// </summary>
        public override bool Equals(object obj)
        {
            RuleConditionOperator a = obj as RuleConditionOperator;
            // Casting to object makes this a reference test rather than a call into the overloaded
            // == operator.
            if ((object)a == null)
            {
                return false;
            }
            return Label == a.Label && Category == a.Category;
        }
        /// <summary>
        /// Typed overload, picked when the argument is statically a RuleConditionOperator. It gives
        /// the same result as Equals(object).
        /// </summary>
        public bool Equals(RuleConditionOperator rhs)
        {
            // This goes through the overloaded ==, which returns true here only when rhs is null,
            // so a null argument gives false.
            if (rhs == (RuleConditionOperator)null)
            {
                return false;
            }
            return Label == rhs.Label && Category == rhs.Category;
        }
        public override int GetHashCode()
        {
            // Hashes the text "Label_Category", for example "equals_Date". Operators that are
            // equal under Equals build the same text and so get the same hash, as dictionaries and
            // hash sets require. Distinct pairs may still share a text, such as ("a_b", "c") and
            // ("a", "b_c"), which only causes a hash collision.
            return string.Format("{0}_{1}", Label, Category).GetHashCode();
        }
        /// <summary>
        /// The object casts make both tests plain reference checks, so this operator never recurses
        /// into itself while handling null.
        /// </summary>
        public static bool operator ==(RuleConditionOperator a, RuleConditionOperator b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == (object)b)
            {
                return true;
            }
            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // Both operands are non-null and distinct objects, so they are compared by value. An
            // operator deserialized as ("matches regex", "String") == s_STRING_MATCHESREGEX is
            // true.
            return a.Label == b.Label && a.Category == b.Category;
        }
        public static bool operator !=(RuleConditionOperator a, RuleConditionOperator b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Shallow copy: the copy refers to the same Label and Category strings. Since strings are
        /// immutable, setting a property on one object replaces its own reference and leaves the
        /// other unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Label and Category are the only elements written for an operator; together they are its
        /// whole identity.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Label")]
        public string Label { get; set; }
        
        [System.Xml.Serialization.XmlElement("Category")]
        public string Category { get; set; }

        //--------------------------------------------------
        // Static members
        //--------------------------------------------------
        // all conditions' operators
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_ANYDOCUMENT = new RuleConditionOperator("is any document", "State");
        /// <summary>
        /// These static fields are public and not readonly. Reassigning one changes what later code
        /// reads from the field, but the lists below keep the objects they captured when the class
        /// was initialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_ACTIVE = new RuleConditionOperator("is active", "State");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_ACTIVEWITHINGROUP = new RuleConditionOperator("is active within its tab", "State");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_MODIFIED = new RuleConditionOperator("is modified", "State");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_READONLY = new RuleConditionOperator("is read-only", "State");
        /// <summary>
        /// The "X" is literal label text; the operator holds no number of its own, only Label and
        /// Category.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_LASTACTIVATED = new RuleConditionOperator("is one of the X last activated", "State");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_LASTEDITED = new RuleConditionOperator("is one of the X last edited", "State");

        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_LITERALMATCH = new RuleConditionOperator("literally matches", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_MATCHESWILDCARD = new RuleConditionOperator("matches wildcard", "String");
        /// <summary>
        /// Declared among the string operators but categorized as "State". It sits in
        /// s_AllStateOperators just before s_STATE_LASTACTIVATED, so the list order differs from
        /// the field order.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STATE_XTHLASTACTIVATED = new RuleConditionOperator("is the X-th last activated", "State");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_MATCHESREGEX = new RuleConditionOperator("matches regex", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_STARTSWITH = new RuleConditionOperator("starts with", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_ENDSWITH = new RuleConditionOperator("ends with", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_STRING_CONTAINSSUBSTRING = new RuleConditionOperator("contains substring", "String");

        /// <summary>
        /// Date and size operators both use the label "equals"; only Category keeps s_DATE_EQUALS
        /// and s_SIZE_EQUALS apart under Equals and hashing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_DATE_EQUALS = new RuleConditionOperator("equals", "Date");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_DATE_EARLIERTHAN = new RuleConditionOperator("earlier than", "Date");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_DATE_LATERTHAN = new RuleConditionOperator("later than", "Date");

        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_SIZE_EQUALS = new RuleConditionOperator("equals", "Size");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_SIZE_SMALLERTHAN = new RuleConditionOperator("smaller than", "Size");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionOperator s_SIZE_LARGERTHAN = new RuleConditionOperator("larger than", "Size");

        //all state operators
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionOperator> s_AllStateOperators = new System.Collections.Generic.List<RuleConditionOperator>()
        {
            s_STATE_ANYDOCUMENT,
            s_STATE_ACTIVE,
            s_STATE_ACTIVEWITHINGROUP,
            s_STATE_MODIFIED,
            s_STATE_READONLY,
            s_STATE_XTHLASTACTIVATED,
            s_STATE_LASTACTIVATED,
            s_STATE_LASTEDITED
        };

        //all string operators
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionOperator> s_AllStringOperators = new System.Collections.Generic.List<RuleConditionOperator>()
        {
            s_STRING_LITERALMATCH,
            s_STRING_MATCHESWILDCARD,
            s_STRING_MATCHESREGEX,
            s_STRING_STARTSWITH,
            s_STRING_ENDSWITH,
            s_STRING_CONTAINSSUBSTRING
        };

        //all date operators
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionOperator> s_AllDateOperators = new System.Collections.Generic.List<RuleConditionOperator>()
        {
            s_DATE_EQUALS,
            s_DATE_EARLIERTHAN,
            s_DATE_LATERTHAN
        };

        //all size operators
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionOperator> s_AllSizeOperators = new System.Collections.Generic.List<RuleConditionOperator>()
        {
            s_SIZE_EQUALS,
            s_SIZE_SMALLERTHAN,
            s_SIZE_LARGERTHAN
        };
    }

    #endregion //RuleConditionOperatorClass

    #region RuleConditionSubjectClass

    /// <summary>
    /// A subject of a rule condition (subject to rule condition operators)
    /// </summary>
    public class RuleConditionSubject : ICloneable
    {
        /// <summary>
        /// Builds a subject from a label and a category. It uses the same category names as the
        /// operators, with no validation of either string.
        /// </summary>
        public RuleConditionSubject(string aLabel, string aCategory)
        {
            Label = aLabel;
            Category = aCategory;
        }
        /// <summary>
        /// Defaults to the label and category of s_STATE_DOCUMENTSTATE, so an argument-less subject
        /// equals that static subject until its properties are set. Being private, it is reachable
        /// only from inside the class or through reflection.
        /// </summary>
        private RuleConditionSubject()
        {
            Label = RuleConditionSubject.s_STATE_DOCUMENTSTATE.Label;
            Category = RuleConditionSubject.s_STATE_DOCUMENTSTATE.Category;
        }

        /// <summary>
        /// Same value equality as the operator class: null or any non-subject object gives false;
        /// otherwise both label and category must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            RuleConditionSubject a = obj as RuleConditionSubject;
            if ((object)a == null)
            {
                return false;
            }
            return Label == a.Label && Category == a.Category;
        }
        public bool Equals(RuleConditionSubject rhs)
        {
            // Overloaded == yields true only for a null rhs here, so null returns false.
            if (rhs == (RuleConditionSubject)null)
            {
                return false;
            }
            return Label == rhs.Label && Category == rhs.Category;
        }
        public override int GetHashCode()
        {
            // Same "Label_Category" hash text, for example "Extension_String". An operator and a
            // subject built from the same two strings hash alike but never compare equal.
            return string.Format("{0}_{1}", Label, Category).GetHashCode();
        }
        /// <summary>
        /// The object casts keep the null and same-instance tests as reference checks, so there is
        /// no recursion into this operator.
        /// </summary>
        public static bool operator ==(RuleConditionSubject a, RuleConditionSubject b)
        {
            // If both are null, or both are same instance, return true.
            if ((object)a == (object)b)
            {
                return true;
            }
            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Label == b.Label && a.Category == b.Category;
        }
        public static bool operator !=(RuleConditionSubject a, RuleConditionSubject b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Shallow copy sharing the same immutable Label and Category strings.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        [System.Xml.Serialization.XmlElement("Label")]
        public string Label { get; set; }
        
        [System.Xml.Serialization.XmlElement("Category")]
        public string Category { get; set; }

        //--------------------------------------------------
        // Static members
        //--------------------------------------------------

        // All conditions' subjects
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STATE_DOCUMENTSTATE = new RuleConditionSubject("Document", "State");
        /// <summary>
        /// Public, non-readonly static subjects. The lists below hold the instances that existed
        /// when the class was initialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_FILENAME = new RuleConditionSubject("File name (without extension)", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_EXTENSION = new RuleConditionSubject("Extension", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_FILENAMEANDEXTENSION = new RuleConditionSubject("File name (including extension)", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_PATH = new RuleConditionSubject("Path", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_PROJECT = new RuleConditionSubject("Project", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_SOLUTION = new RuleConditionSubject("Solution", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_LANGUAGE = new RuleConditionSubject("Language", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_DOCUMENTLABEL = new RuleConditionSubject("Document label", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_STRING_DOCUMENTGROUPLABEL = new RuleConditionSubject("Document group label", "String");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_DATE_CREATED = new RuleConditionSubject("Date created", "Date");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_DATE_LASTMODIFIED = new RuleConditionSubject("Date last modified", "Date");
        [System.Xml.Serialization.XmlIgnore]
        public static RuleConditionSubject s_SIZE_FILESIZE = new RuleConditionSubject("File size", "Size");

        /// <summary>
        /// Per-category subject lists, named like the operator lists: the state list and the size
        /// list each hold one subject.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionSubject> s_AllStateSubjects = new System.Collections.Generic.List<RuleConditionSubject>()
        {
            s_STATE_DOCUMENTSTATE
        };

        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionSubject> s_AllStringSubjects = new System.Collections.Generic.List<RuleConditionSubject>()
        {
            s_STRING_FILENAME,
            s_STRING_EXTENSION,
            s_STRING_FILENAMEANDEXTENSION,
            s_STRING_PATH,
            s_STRING_PROJECT,
            s_STRING_SOLUTION,
            s_STRING_LANGUAGE,
            s_STRING_DOCUMENTLABEL,
            s_STRING_DOCUMENTGROUPLABEL
        };

        /// <summary>
        /// Date subjects: creation and last-modification dates, grouped under the "Date" category
        /// shared with the date operators.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionSubject> s_AllDateSubjects = new System.Collections.Generic.List<RuleConditionSubject>()
        {
            s_DATE_CREATED,
            s_DATE_LASTMODIFIED
        };

        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionSubject> s_AllSizeSubjects = new System.Collections.Generic.List<RuleConditionSubject>()
        {
            s_SIZE_FILESIZE
        };

        /// <summary>
        /// Combined list in its own order: state, then the string subjects, then size before the
        /// dates. s_STRING_LANGUAGE appears in s_AllStringSubjects but not in this list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static System.Collections.Generic.List<RuleConditionSubject> s_AllSubjects = new System.Collections.Generic.List<RuleConditionSubject>()
        {
            s_STATE_DOCUMENTSTATE,
            s_STRING_FILENAME,
            s_STRING_EXTENSION,
            s_STRING_FILENAMEANDEXTENSION,
            s_STRING_PATH,
            s_STRING_PROJECT,
            s_STRING_SOLUTION,
            s_STRING_DOCUMENTLABEL,
            s_STRING_DOCUMENTGROUPLABEL,
            s_SIZE_FILESIZE,
            s_DATE_CREATED,
            s_DATE_LASTMODIFIED
        };
    }

    #endregion //RuleConditionSubjectClass
}
