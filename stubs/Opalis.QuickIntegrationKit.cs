// Stand-in for the Opalis QIK SDK (no registry serves it): the members this plug-in calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Opalis.QuickIntegrationKit
{
    public class OpalisDataAttribute : Attribute { public OpalisDataAttribute(string name) { } }
    public class OpalisFilterAttribute : Attribute { }
    public class OpalisOutputAttribute : Attribute { }
    public class OpalisObjectAttribute : Attribute
    {
        public OpalisObjectAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
    public interface IOpalisObject { void Execute(IOpalisRequest request, IOpalisResponse response); }
    public interface IOpalisRequest { IDictionary<string, string> Inputs { get; } }
    public interface IOpalisResponse { void PublishRange(IEnumerable records); }
}
