/*
 * Marks a class with a Lifetime; MPDCContainer.Register reads it, and unmarked classes stay
 * transient.
 */
using System;

namespace MPDC.Container
{
    [AttributeUsage(AttributeTargets.Class)]
    public class LifetimeAttribute : Attribute
    {
        public Lifetime Lifetime { get; }

        public LifetimeAttribute(Lifetime lifetime)
        {
            Lifetime = lifetime;
        }
    }
}
