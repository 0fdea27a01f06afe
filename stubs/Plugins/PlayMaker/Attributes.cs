// Stand-in for PlayMaker's action attributes, which describe an action's fields to the editor.
using System;

namespace HutongGames.PlayMaker
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        public readonly string Category;

        public ActionCategoryAttribute(string category)
        {
            Category = category;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredFieldAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string Text;

        public TooltipAttribute(string text)
        {
            Text = text;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ObjectTypeAttribute : Attribute
    {
        public readonly Type ObjectType;

        public ObjectTypeAttribute(Type objectType)
        {
            ObjectType = objectType;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class TitleAttribute : Attribute
    {
        public readonly string Text;

        public TitleAttribute(string text)
        {
            Text = text;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HasFloatSliderAttribute : Attribute
    {
        public readonly float MinValue;
        public readonly float MaxValue;

        public HasFloatSliderAttribute(float minValue, float maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }
}
