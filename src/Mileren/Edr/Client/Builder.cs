/*
 * Builds frames, forms and commands by code from three VisualFactory instances, each loaded from
 * its own XML file under the install location (Data\Frames.xml, Data\Forms.xml,
 * Data\Commands.xml). Each factory is created by the first call that needs it and then reused for
 * the life of the process. The matching list property exposes that factory's Objects. Commands get
 * extra handling: the code-only overload rejects unknown codes and stamps the code as the
 * command's Name.
 */
using System;
using System.Collections;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client
{
    public sealed class Builder
    {

        private const string frameXmlFileName = "Data\\Frames.xml";
        private Builder()
        {
        }

        private static VisualFactory frameFactory = null;
        private static VisualFactory formFactory = null;
        private const string formXmlFileName = "Data\\Forms.xml";
        
        public static object CreateFrame(string code)
        {
            if (frameFactory == null)
            {
                frameFactory = new VisualFactory(Globals.GetLocationFromRegistry() + frameXmlFileName);
            }
            return frameFactory.CreateObject(code);
        }
        
        public static ArrayList Frames
        {
            get
            {
                if (frameFactory == null)
                {
                    frameFactory = new VisualFactory(Globals.GetLocationFromRegistry() + frameXmlFileName);
                }
                return frameFactory.Objects;
            }
        }

        public static object CreateForm(string code)
        {
            if (formFactory == null)
            {
                formFactory = new VisualFactory(Globals.GetLocationFromRegistry() + formXmlFileName);
            }
            return formFactory.CreateObject(code);
        }
        
        
        public static ArrayList Forms
        {
            get
            {
                if (formFactory == null)
                {
                    formFactory = new VisualFactory(Globals.GetLocationFromRegistry() + formXmlFileName);
                }
                return formFactory.Objects;
            }
        }

        private static string commandXmlFileName = "Data\\Commands.xml";
        private static VisualFactory commandFactory = null;

        public static ICommand CreateCommand(String code)
        {
            if (commandFactory == null)
            {
                commandFactory = new VisualFactory(Globals.GetLocationFromRegistry() +commandXmlFileName);
            }

            // The cast throws InvalidCastException if the configured object is not an ICommand; a
            // null result passes the cast and is reported below.
            ICommand command = (ICommand)commandFactory.CreateObject(code);

            if (command == null)
            {
                throw new BaseSystemException("невідома команда: '{0}'", code);
            }

            // Name is set to the requested code, so the command carries the key it was built from.
            command.Name = code;
            return command;
        }
        
        public static ICommand CreateCommand(String code, Mileren.MELREZA.Common.Parameters.ParamCollection param)
        {
            ICommand command = CreateCommand(code);
            // The given parameters are merged into the command's own ParamSet after CreateCommand
            // has checked the code and set the name.
            command.ParamSet.Merge(param);
            return command;
        }
        public static ICommand CreateCommand(AppDomain aDomain, String aCode)
        {
            if (commandFactory == null)
            {
                commandFactory = new VisualFactory(Globals.GetLocationFromRegistry() + commandXmlFileName);
            }
            // Unlike the code-only overload, this one passes the application domain to the
            // factory, does not throw on an unknown code and leaves Name unset.
            return (ICommand)commandFactory.CreateObject(aDomain, aCode);
        }
        public static ArrayList Commands
        {
            get
            {
                if (commandFactory == null)
                {
                    commandFactory = new VisualFactory(Globals.GetLocationFromRegistry() + commandXmlFileName);
                }
                return commandFactory.Objects;
            }
        }
    }
}
