/*
 * Maps a Caracal status to a short Japanese message that describes the fault, such as a full or
 * missing storage box, an open cover, a jam, full memory or a weak sensor. A status without a case
 * gives an empty string, never null.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants.Caracal
{
    public static class CaracalStatusName
    {
        public static string ToString(CaracalStatus caracalStatus)
        {
            switch (caracalStatus)
            {
                case CaracalStatus.ErrorFullStrageNameCard:
                    return "名刺保管ボックスがいっぱいになりました";
                case CaracalStatus.ErrorNothingSavedStrage:
                    return "名刺保管ボックスが検知されません";
                case CaracalStatus.ErrorOpenedCover:
                    return "名刺送りローラーカバーが開いています";
                case CaracalStatus.JamMissFeed:
                    return "給紙に失敗しました。";
                case CaracalStatus.JamSizeError:
                    return "名刺が重送されているか、名刺サイズが定形外です。";
                case CaracalStatus.JamRemaining:
                    return "名刺がスキャナ部分に残っている可能性があります。";
                case CaracalStatus.ErrorFullRomCapacity:
                    return "本体メモリがいっぱいです。";
                case CaracalStatus.ErrorAgc:
                    return "スキャナのランプ部分が故障した可能性があります。";
                // The default branch covers every other status, including any added to the enum
                // later, so an unlisted value shows no message instead of throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
