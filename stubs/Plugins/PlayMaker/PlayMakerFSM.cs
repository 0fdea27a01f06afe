// Stand-in for PlayMaker's PlayMakerFSM: a named FSM on an object, with its variables, running
// its actions in order. Each action is entered, updated each frame until it calls Finish, and
// exited before the next is entered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class PlayMakerFSM : MonoBehaviour
    {
        public string FsmName = "FSM";
        public FsmVariables FsmVariables = new FsmVariables();
        public List<FsmStateAction> actions = new List<FsmStateAction>();

        int m_index = -1;

        void Start()
        {
            if(m_index < 0)
            {
                EnterNext();
            }
        }

        void Update()
        {
            if(m_index < 0 || m_index >= actions.Count)
            {
                return;
            }

            FsmStateAction action = actions[m_index];
            if(!action.Finished)
            {
                action.OnUpdate();
            }
            if(action.Finished)
            {
                action.OnExit();
                EnterNext();
            }
        }

        void EnterNext()
        {
            while(++m_index < actions.Count)
            {
                FsmStateAction action = actions[m_index];
                action.Owner = gameObject;
                action.Finished = false;
                action.OnEnter();
                if(!action.Finished)
                {
                    return;
                }
                action.OnExit();
            }
        }

        // Runs one action on owner as an FSM of its own: Reset, then the fields given as text
        // (Fsm fields left null take a blank value, as a saved graph holds), then it is entered
        // at once and runs on with the frames.
        public static PlayMakerFSM RunAction(GameObject owner, FsmStateAction action, IDictionary<string, string> fields)
        {
            action.Reset();
            foreach(FieldInfo f in action.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                string text;
                if(fields != null && fields.TryGetValue(f.Name, out text))
                {
                    ObjectTypeAttribute objectType = (ObjectTypeAttribute)Attribute.GetCustomAttribute(f, typeof(ObjectTypeAttribute));
                    f.SetValue(action, FromText(f.FieldType, text, objectType != null ? objectType.ObjectType : null));
                }
                else if(f.GetValue(action) == null && (typeof(NamedVariable).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(FsmOwnerDefault)))
                {
                    f.SetValue(action, Activator.CreateInstance(f.FieldType));
                }
            }

            PlayMakerFSM fsm = owner.AddComponent<PlayMakerFSM>();
            fsm.FsmName = action.GetType().Name;
            fsm.actions.Add(action);
            fsm.EnterNext();
            return fsm;
        }

        // A game object is named by its path, an asset by its resource path (of the field's object
        // type, if it names one).
        static object FromText(Type type, string text, Type objectType)
        {
            if(type == typeof(string))
            {
                return text;
            }
            if(type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if(type == typeof(GameObject))
            {
                return GameObject.Find(text);
            }
            if(typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                return Resources.Load(text, objectType ?? type);
            }
            if(type == typeof(FsmOwnerDefault))
            {
                FsmOwnerDefault owner = new FsmOwnerDefault();
                owner.OwnerOption = OwnerDefaultOption.SpecifyGameObject;
                owner.GameObject = GameObject.Find(text);
                return owner;
            }
            if(typeof(NamedVariable).IsAssignableFrom(type))
            {
                object variable = Activator.CreateInstance(type);
                PropertyInfo value = type.GetProperty("Value");
                value.SetValue(variable, FromText(value.PropertyType, text, objectType));
                return variable;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
