/*
 * Maps a Caracal status to a Japanese message that tells the user how to clear it, with \r\n
 * between the problem line and the remedy line. It pairs with CaracalStatusName, which gives only
 * the short description, and it returns an empty string for a status without a case.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants.Caracal
{
    public static class CaracalStatusSolution
    {
        public static string ToString(CaracalStatus caracalStatus)
        {
            // errorText only carries the chosen message to the return in each case; no path
            // returns its initial value.
            string errorText = "";
            switch (caracalStatus)
            {
                case CaracalStatus.ErrorOpenedCover:
                    return "名刺送りローラーカバーが開いています。\r\n名刺送りローラーカバーを閉じてください。";
                // The three jam statuses fall through to one shared text: check for stuck cards,
                // pull them out, then open and properly close the roller cover.
                case CaracalStatus.JamRemaining:
                case CaracalStatus.JamSizeError:
                case CaracalStatus.JamMissFeed:
                    errorText = "名刺送りローラーカバー部分や名刺排出口に名刺が詰まっていないか、確認してください。詰まっていた場合は、力を加えて、引き抜いてください。\r\nエラーを解消するには、名刺送りローラーカバーを一度開いて、正しく閉じてください。";
                    return errorText;
                case CaracalStatus.ErrorAgc:
                    errorText = "スキャナのランプ部分が故障した可能性があります。\r\nお買い上げ販売店に修理を依頼するか、当社お客様相談室にお問い合わせください。";
                    return errorText;
                case CaracalStatus.ErrorFullStrageNameCard:
                    errorText = "名刺保存ボックスがいっぱいです。\r\n名刺を取り出すか、名刺保存ボックスの向きを変えてください。";
                    return errorText;
                case CaracalStatus.ErrorNothingSavedStrage:
                    errorText = "名刺保存ボックスが検知できません。\r\n名刺保存ボックスが正しくセットされているか、確認してください。";
                    return errorText;
                case CaracalStatus.ErrorFullRomCapacity:
                    errorText = "本体内のメモリがいっぱいになりました。\r\n本体内に保存されている名刺データを登録してください。";
                    return errorText;
                // A status with no entry returns an empty string rather than null.
                default:
                    return string.Empty;
            }
        }

    }
}
