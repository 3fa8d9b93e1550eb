using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace MelbeDor
{
    /// <summary>
    /// Makes the custom box types: each one is a class MelbeDor.Elements.Custom_&lt;name&gt; deriving
    /// from Elements.Custom, whose constructor sets CustomName and adds the box's wires.
    /// The types live in a dynamic module (mb), where LadderDiagramCtrl.Open looks them up by name.
    /// </summary>
    public class CustomBuilder
    {
        public class CustomDefinition
        {
            public string Name;
            public List<string> Wires = new List<string>();
        }

        public ModuleBuilder mb;
        List<CustomDefinition> fDefinitions = new List<CustomDefinition>();
        Dictionary<string, Type> fTypes = new Dictionary<string, Type>();

        public CustomBuilder()
        {
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PlcCustom"), AssemblyBuilderAccess.Run);
            mb = ab.DefineDynamicModule("PlcCustom");
        }

        public List<CustomDefinition> Definitions
        {
            get { return fDefinitions; }
        }

        public static string TypeName(string name)
        {
            return "MelbeDor.Elements.Custom_" + name;
        }

        public Type CreateNewType(string name, ListBox.ObjectCollection wires)
        {
            List<string> wireList = new List<string>();
            foreach (object o in wires)
                wireList.Add(o.ToString());
            return CreateNewType(name, wireList);
        }

        public Type CreateNewType(string name, List<string> wires)
        {
            Type existing;
            if (fTypes.TryGetValue(name, out existing))
                return existing;

            Type baseType = typeof(Elements.Custom);
            TypeBuilder tb = mb.DefineType(TypeName(name), TypeAttributes.Public | TypeAttributes.Class, baseType);
            ConstructorBuilder cb = tb.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { typeof(LadderDiagramCtrl) });
            ILGenerator il = cb.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, baseType.GetConstructor(new Type[] { typeof(LadderDiagramCtrl) }));
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldstr, name);
            il.Emit(OpCodes.Stfld, baseType.GetField("CustomName"));
            MethodInfo addWire = baseType.GetMethod("AddWire");
            foreach (string wire in wires)
            {
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldstr, wire);
                il.Emit(OpCodes.Call, addWire);
            }
            il.Emit(OpCodes.Ret);
            Type t = tb.CreateType();

            CustomDefinition def = new CustomDefinition();
            def.Name = name;
            def.Wires.AddRange(wires);
            fDefinitions.Add(def);
            fTypes.Add(name, t);
            return t;
        }
    }
}
