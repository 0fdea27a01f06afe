// Stand-in for PlayMaker's FSM variables: named values an action field or an FSM holds, and
// FsmOwnerDefault, the object an action works on.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class NamedVariable
    {
        public string Name { get; set; }
    }

    public class FsmFloat : NamedVariable
    {
        public float Value { get; set; }

        public static implicit operator FsmFloat(float value)
        {
            return new FsmFloat { Value = value };
        }
    }

    public class FsmBool : NamedVariable
    {
        public bool Value { get; set; }

        public static implicit operator FsmBool(bool value)
        {
            return new FsmBool { Value = value };
        }
    }

    public class FsmString : NamedVariable
    {
        public string Value { get; set; }

        public static implicit operator FsmString(string value)
        {
            return new FsmString { Value = value };
        }
    }

    public class FsmObject : NamedVariable
    {
        public Object Value { get; set; }

        public static implicit operator FsmObject(Object value)
        {
            return new FsmObject { Value = value };
        }
    }

    public class FsmGameObject : NamedVariable
    {
        public GameObject Value { get; set; }

        public static implicit operator FsmGameObject(GameObject value)
        {
            return new FsmGameObject { Value = value };
        }
    }

    public enum OwnerDefaultOption
    {
        UseOwner,
        SpecifyGameObject
    }

    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption { get; set; }
        public FsmGameObject GameObject { get; set; }
    }

    public class FsmVariables
    {
        /// <summary>
        /// Only float variables are held; PlayMaker's FsmVariables also keeps bool, int, string and
        /// other kinds, each with its own lookup.
        /// </summary>
        public List<FsmFloat> FloatVariables = new List<FsmFloat>();

        public FsmFloat GetFsmFloat(string name)
        {
            return FloatVariables.Find(v => v.Name == name);
        }
    }
}
