/*
 * Verification modes: verify everything, skip verification, or verify only known items.
 */
namespace OnePF
{
    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN };
}
