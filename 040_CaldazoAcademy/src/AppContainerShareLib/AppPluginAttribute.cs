/*
 * A marker attribute: AppLoader creates each type that carries it as a plugin.
 */
using System;

namespace Caldazo.Academy.AppContainerShareLib
{
    public class AppPluginAttribute : System.Attribute
    {
    }
}
