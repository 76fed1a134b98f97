/*
 * Checks the program's XML factory files and embedded resources against what its own code
 * requests. Calls reads every method body of the Client assembly into a list of opcodes with
 * resolved operands. It yields one Call per call, callvirt or newobj instruction. The tests pick
 * out calls to the factory and resource methods and take the string literal loaded for the first
 * parameter. Those codes, along with constants and reflected data classes, must each be found by
 * name in the matching file, and every file entry must name one class with a fitting constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The factory files (Data\*.xml) and the embedded resources shipped with Client.exe against what
    /// the program's own code asks for. Literal codes are read from the compiled code itself, so the
    /// check grows with the code that is in the build.
    /// </summary>
    public class FactoryFilesTests
    {
        /// <summary>
        /// The assembly whose files are checked: Data is looked for beside its Location, and its
        /// types and method bodies are scanned.
        /// </summary>
        static readonly Assembly Client = typeof(Operations).Assembly;

        /// <summary>Codes the code names whose class is in no part of the code base.</summary>
        static readonly string[] NoClass =
            { "SHOW_CARD", "REG_FOLDER_VIEW", "SHOW_REGNOTES", "PRINT_CARD", "PRINT", "DELETE_FILES", "OPEN_PATH", "SHOW_REPORT", "BUILD_REPORT" };

        /// <summary>
        /// Maps each top-level object element by its name attribute. A file holding the same name
        /// twice makes ToDictionary throw, which fails any test that loads it.
        /// </summary>
        static Dictionary<string, XmlElement> Objects(string file)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Path.GetDirectoryName(Client.Location), "Data", file));
            return doc.SelectNodes("/objects/object").Cast<XmlElement>().ToDictionary(e => e.GetAttribute("name"));
        }

        [Fact]
        public void EveryCodeTheCodeAsksForIsInTheFactoryFiles()
        {
            var wanted = new List<Tuple<string, string>>();   // (file, code)
            var byName = new HashSet<string>();              // classes that build forms and frames by their own command name
            foreach (Call c in Calls())
            {
                // Literal(0) is null unless the first parameter is a string loaded by a literal,
                // so calls that pass computed codes add nothing to wanted.
                string target = c.Target.DeclaringType.Name + "." + c.Target.Name, code = c.Literal(0);
                if (target == "Builder.CreateForm" || target == "Builder.CreateFrame")
                {
                    // A get_Name call just before means the caller builds by its own name. Its
                    // class and target file are kept here and matched against Commands.xml entries
                    // further down.
                    if (c.After("get_Name")) byName.Add(c.Caller.Name + (target == "Builder.CreateForm" ? ":Forms.xml" : ":Frames.xml"));
                    if (code != null) wanted.Add(Tuple.Create(target == "Builder.CreateForm" ? "Forms.xml" : "Frames.xml", code));
                }
                if ((target == "Builder.CreateCommand" || target == "ListActions.Command") && code != null) wanted.Add(Tuple.Create("Commands.xml", code));
                // StartsWith covers every DCFactory method whose name begins with CreateDataClass,
                // and each wants its literal in DataObjects.xml.
                if (target.StartsWith("DCFactory.CreateDataClass") && code != null) wanted.Add(Tuple.Create("DataObjects.xml", code));
                if (target == "DataBridgeFactory.CreateBridge" && code != null) wanted.Add(Tuple.Create("DataObjects.xml", "BRIDGE_" + code));
            }
            foreach (FieldInfo f in typeof(Operations).GetFields().Where(f => f.IsLiteral))
            {
                // The cast assumes every constant of Operations is a long; a constant of any other
                // type throws and fails the test.
                long op = (long)f.GetValue(null);
                string command = Operations.GetCommandCode(op, false);
                if (command != null) wanted.Add(Tuple.Create("Commands.xml", command));
                // Card frames are named by operation number, so an operation 7 whose card code is
                // FILL_CARD wants the frame CARD_7.
                if (Operations.GetCardCode(op, false) == "FILL_CARD") wanted.Add(Tuple.Create("Frames.xml", "CARD_" + op));
            }
            // Every field of CommandConsts is read as a string command code.
            wanted.AddRange(typeof(CommandConsts).GetFields().Select(f => Tuple.Create("Commands.xml", (string)f.GetValue(null))));
            // For a command entry whose class is recorded in byName, the command's own name is
            // wanted in the file that class builds from. For example, an entry X whose class calls
            // CreateForm with its Name wants X in Forms.xml.
            foreach (XmlElement e in Objects("Commands.xml").Values)
                foreach (string use in byName.Where(u => u.StartsWith(e.GetAttribute("class") + ":")))
                    wanted.Add(Tuple.Create(use.Split(':')[1], e.GetAttribute("name")));
            // A card file names its collection items by their class and its nested objects by their field
            // (XmlBridge), down from every data object a card holds.
            var todo = new Queue<Type>(Objects("DataObjects.xml").Values.SelectMany(e => Client.GetTypes().Where(t => t.Name == e.GetAttribute("class"))));
            // Breadth-first walk over data classes; seen keeps a class that refers back to itself
            // from being walked again.
            for (var seen = new HashSet<Type>(); todo.Count > 0;)
            {
                Type t = todo.Dequeue();
                if (seen.Add(t))
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        foreach (DataViewAttribute dv in p.GetCustomAttributes(typeof(DataViewAttribute), true))
                        {
                            // Only default-view fields that are read count; the None and Write
                            // access modes are skipped.
                            if (dv.ViewName != DataViewAttribute.DefaultView || dv.AccessMode == StreamerAccess.None || dv.AccessMode == StreamerAccess.Write) continue;
                            Type inner = dv.CollectionElementType ?? p.PropertyType;
                            // A nested object is wanted under its field name and a collection item
                            // under its element class's name. Other field types add nothing and
                            // are not walked.
                            if (dv.FieldType == FTEnum.ftIDataClass) wanted.Add(Tuple.Create("DataObjects.xml", dv.FieldName));
                            else if (dv.FieldType == FTEnum.ftIDataClassCollection && dv.CollectionElementType != null) wanted.Add(Tuple.Create("DataObjects.xml", inner.Name));
                            else continue;
                            todo.Enqueue(inner);
                        }
            }

            // Each file is loaded again for every pair. NoClass codes are dropped before the
            // lookup, so they may be absent from their files.
            var missing = wanted.Distinct().Where(w => !NoClass.Contains(w.Item2) && !Objects(w.Item1).ContainsKey(w.Item2)).Select(w => w.Item1 + ": " + w.Item2);
            Assert.True(!missing.Any(), string.Join(", ", missing));
        }

        [Fact]
        public void EveryEntryNamesOneClassOfTheProgramWithAConstructorForItsParams()
        {
            var wrong = new List<string>();
            foreach (string file in new[] { "Commands.xml", "Frames.xml", "Forms.xml", "DataObjects.xml", "Dictionaries.xml" })
                foreach (XmlElement e in Objects(file).Values)
                {
                    // Classes are matched by simple name across all namespaces, so two classes
                    // sharing a name count as a failure.
                    Type[] types = Client.GetTypes().Where(t => t.Name == e.GetAttribute("class")).ToArray();
                    int n = 0;
                    while (e.HasAttribute("param" + n)) n++;
                    Type[] sig = Enumerable.Repeat(typeof(string), n).ToArray();
                    // The assembly attribute must equal the program's simple name, and a command
                    // class must also implement an interface named ICommand.
                    if (e.GetAttribute("assembly") != Client.GetName().Name || types.Length != 1
                        || types[0].GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, sig, null) == null
                        || (file == "Commands.xml" && types[0].GetInterface("ICommand") == null))
                        wrong.Add(file + ": " + e.GetAttribute("name") + " -> " + e.GetAttribute("class") + "/" + n);
                }
            Assert.True(wrong.Count == 0, string.Join(", ", wrong));
        }

        [Fact]
        public void DesignerResourcesStringsAndImagesTheCodeAsksForAreEmbedded()
        {
            var missing = new List<string>();
            Type resourcesOf = null;
            object method = null;
            foreach (Call c in Calls())
            {
                // All calls of one method share one Code list, so a new list reference marks
                // another method and drops the resource type found in the previous one.
                if (c.Code != method) { method = c.Code; resourcesOf = null; }
                string target = c.Target.DeclaringType.Name + "." + c.Target.Name, key = c.Literal(0);
                // A ResourceManager constructor with a Type token two instructions back (ldtoken
                // T, then GetTypeFromHandle) tells which type's resources this method's later
                // GetObject calls read.
                if (c.Target is ConstructorInfo && c.Target.DeclaringType.Name.EndsWith("ResourceManager") && c.Token(-2) is Type) resourcesOf = (Type)c.Token(-2);
                // GetObject is declared on ResourceManager, so calls made through a
                // ComponentResourceManager resolve to this name too. A null object and a thrown
                // lookup are both reported.
                if (target == "ResourceManager.GetObject" && key != null && resourcesOf != null)
                    try { if (new ComponentResourceManager(resourcesOf).GetObject(key) == null) missing.Add(resourcesOf.Name + ": " + key); }
                    catch (Exception e) { missing.Add(resourcesOf.Name + ": " + key + ": " + e.Message); }
                // Image codes are checked both in one-argument GetImage calls and in any ImageCode
                // property setter; a GetImage that throws marks the code as missing.
                if ((target == "ResourceFactory.GetImage" && c.Target.GetParameters().Length == 1 || target.EndsWith(".set_ImageCode")) && key != null)
                    try { ResourceFactory.Instance.GetImage(key); }
                    catch (Exception e) { missing.Add("image " + key + ": " + e.Message); }
            }
            foreach (ChangeTypes t in new[] { ChangeTypes.Insert, ChangeTypes.Delete, ChangeTypes.Change })
                Assert.NotNull(ResourceFactory.Instance.GetImage("ChangeTypeIcons", (int)t));
            // MessageConsts reads every string of Strings.resx in its type initializer.
            missing.AddRange(typeof(MessageConsts).GetFields().Where(f => f.GetValue(null) == null).Select(f => "MessageConsts." + f.Name));
            // Looked up by full name in the program's assembly. Each of its non-public static
            // string properties is read and must yield a string.
            missing.AddRange(Client.GetType("GostSecurityLibrary.Exceptions.ErrorMessages").GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null).Select(p => "ErrorMessages." + p.Name));
            Assert.True(missing.Count == 0, string.Join(", ", missing));
            Assert.NotNull(EdrHelpTopicStrategy.Instance);
        }

        #region Reading the compiled code

        /// <summary>A call in the program's code, with the instructions that lead up to it.</summary>
        class Call
        {
            public Type Caller;
            public MethodBase Target;
            public List<KeyValuePair<OpCode, object>> Code;
            public int At;

            /// <summary>
            /// back is negative and counts instructions before the call; an index before the start
            /// of the method yields null.
            /// </summary>
            public object Token(int back) { return At + back >= 0 ? Code[At + back].Value : null; }

            /// <summary>
            /// True only when the instruction right before the call calls a method with the given
            /// name.
            /// </summary>
            public bool After(string method) { return At > 0 && Code[At - 1].Value is MethodBase && ((MethodBase)Code[At - 1].Value).Name == method; }

            /// <summary>The literal passed as string parameter p, when only plain loads stand between it and the call.</summary>
            public string Literal(int p)
            {
                ParameterInfo[] ps = Target.GetParameters();
                // Only string parameters can carry a literal, and a p beyond the parameter list
                // gives null.
                if (p >= ps.Length || ps[p].ParameterType != typeof(string)) return null;
                // Arguments are pushed in order, so with one instruction each, parameter p is
                // loaded ps.Length - p instructions before the call. For example, two parameters
                // and p = 0 put the ldstr at At - 2. An instance call's receiver is pushed before
                // all of them and does not shift this.
                int i = At - (ps.Length - p);
                if (i < 0 || Code[i].Key != OpCodes.Ldstr) return null;
                // Any instruction other than a plain load between the literal and the call could
                // change the stack, so the literal is given up.
                for (int j = i + 1; j < At; j++)
                {
                    string op = Code[j].Key.Name;
                    if (!(op.StartsWith("ldloc") || op.StartsWith("ldarg") || op.StartsWith("ldc.") || op == "ldnull")) return null;
                }
                return (string)Code[i].Value;
            }
        }

        /// <summary>
        /// All opcodes, keyed by their value. A two-byte opcode's value, as a short, has 0xFE in
        /// its high byte, which matches the key built while reading.
        /// </summary>
        static readonly Dictionary<short, OpCode> Ops = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);

        static IEnumerable<Call> Calls()
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (Type t in Client.GetTypes())
                foreach (MethodBase m in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
                {
                    byte[] il = null;
                    // GetMethodBody gives null for a method without a body; the exception from
                    // using that null is caught and the method is skipped.
                    try { il = m.GetMethodBody().GetILAsByteArray(); }
                    catch (Exception) { }   // no body: abstract, extern, runtime-implemented or COM-imported
                    if (il == null) continue;
                    var code = new List<KeyValuePair<OpCode, object>>();
                    for (int i = 0; i < il.Length;)
                    {
                        // A leading 0xFE byte marks a two-byte opcode, and op.Size then steps over
                        // one or two bytes.
                        OpCode op = Ops[il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : (short)il[i]];
                        i += op.Size;
                        object value = null;
                        int size = 0;
                        switch (op.OperandType)
                        {
                            case OperandType.InlineNone: break;
                            case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: size = 1; break;
                            case OperandType.InlineVar: size = 2; break;
                            case OperandType.InlineI8: case OperandType.InlineR: size = 8; break;
                            // A switch operand is a 4-byte count followed by that many 4-byte
                            // targets, so three targets take 16 bytes.
                            case OperandType.InlineSwitch: size = 4 + 4 * BitConverter.ToInt32(il, i); break;
                            // Every remaining operand kind, such as metadata tokens, 4-byte
                            // integers and floats and long branch targets, takes 4 bytes.
                            default: size = 4; break;
                        }
                        if (op == OpCodes.Ldstr) value = m.Module.ResolveString(BitConverter.ToInt32(il, i));
                        else if (op.OperandType == OperandType.InlineMethod || op.OperandType == OperandType.InlineTok)
                            try { value = m.Module.ResolveMember(BitConverter.ToInt32(il, i), t.IsGenericType ? t.GetGenericArguments() : null, m.IsGenericMethod ? m.GetGenericArguments() : null); }
                            catch (Exception) { }
                        code.Add(new KeyValuePair<OpCode, object>(op, value));
                        i += size;
                    }
                    // Calls are yielded only after the whole body is read, so every Call of a
                    // method sees the same complete Code list.
                    for (int i = 0; i < code.Count; i++)
                        if (code[i].Value is MethodBase && (code[i].Key == OpCodes.Call || code[i].Key == OpCodes.Callvirt || code[i].Key == OpCodes.Newobj))
                            yield return new Call { Caller = t, Target = (MethodBase)code[i].Value, Code = code, At = i };
                }
        }

        #endregion
    }
}
