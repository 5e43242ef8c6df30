// LogService's loggers belong to this assembly: log4net reads its configuration from the
// application's config file (the <log4net> section of App.config).
[assembly: log4net.Config.XmlConfigurator]
