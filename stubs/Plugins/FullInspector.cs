// Stand-in for the FullInspector plug-in: the attribute that shows a method as an editor button.
using System;

namespace FullInspector
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InspectorButtonAttribute : Attribute
    {
    }
}
