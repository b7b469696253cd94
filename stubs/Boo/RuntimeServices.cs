// Stand-in for Boo's runtime (Boo.Lang is not served by NuGet): the two operators the converted
// scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
