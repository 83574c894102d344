// TEMPORARY placeholder (res area): replace each type with its real file, then delete this file.
namespace RalriFen.Properties { public class Resources {} }
