// The start: plays Unity's part for ADManager and no more. Each line of standard input names an
// ADManager member, with its one argument where it takes one, as a UI button or a script would call
// it; one frame (Update) runs after each call.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

Application.productName = "Example Game";
Application.bundleIdentifier = "com.example.app";
var managerObject = new GameObject("ApplovinRewarded");
var manager = managerObject.AddComponent<ADManager>();
managerObject.SendMessage("Start");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    var member = typeof(ADManager).GetMember(words[0]).FirstOrDefault();
    var argument = words.Length > 1 ? words[1] : null;
    try
    {
        if (member is MethodInfo method)
        {
            var parameters = method.GetParameters();
            method.Invoke(method.IsStatic ? null : manager,
                parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType) });
        }
        else if (member is FieldInfo field) field.SetValue(null, Convert.ChangeType(argument, field.FieldType));
        else
        {
            Console.WriteLine("No ADManager member " + words[0]);
            continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"{words[0]}: {e.GetBaseException().Message}");
    }
    managerObject.SendMessage("Update");
}
