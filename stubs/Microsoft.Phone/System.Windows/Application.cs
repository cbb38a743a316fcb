// Stands in for the phone's runtime: the application, which loads its XAML with Portable.Xaml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Portable.Xaml;
using Portable.Xaml.Markup;

namespace System.Windows
{
    public class Application
    {
        private static readonly XamlSchemaContext schemaContext = new XamlSchemaContext();

        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        public SilverlightHost Host { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Returns whether a handler marked the exception handled.
        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            if (UnhandledException != null)
            {
                UnhandledException(this, e);
            }
            return e.Handled;
        }

        // Reads the XAML onto the component: its members, the objects it names (registered on the
        // component) and its events, bound to the component's handlers. Members that only a
        // renderer would use, such as fonts, styles and grid rows, are skipped.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlObjectWriterSettings settings = new XamlObjectWriterSettings();
            settings.RootObjectInstance = component;
            settings.ExternalNameScope = component as INameScope;
            settings.RegisterNamesOnExternalNamescope = true;
            using (XamlXmlReader reader = new XamlXmlReader(OpenXaml(resourceLocator), schemaContext))
            using (XamlObjectWriter writer = new XamlObjectWriter(schemaContext, settings))
            {
                reader.Read();
                while (!reader.IsEof)
                {
                    if (reader.NodeType == XamlNodeType.StartMember && reader.Member.IsUnknown)
                    {
                        reader.Skip();
                    }
                    else
                    {
                        writer.WriteNode(reader);
                        reader.Read();
                    }
                }
            }
        }

        // The XAML embedded in the application's assembly, "/File.xaml" or "/Assembly;component/File.xaml".
        internal static Stream OpenXaml(Uri uri)
        {
            string path = uri.OriginalString.Substring(uri.OriginalString.LastIndexOf('/') + 1);
            Stream stream = Current.GetType().Assembly.GetManifestResourceStream(path);
            if (stream == null)
            {
                throw new IOException("No XAML resource at " + uri);
            }
            return stream;
        }
    }

    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }
}
