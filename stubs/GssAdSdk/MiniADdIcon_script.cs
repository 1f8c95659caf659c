// Stand-in for the ad SDK's mini ad icon: with no ad server there is no config, so no icon URL.
public class MiniADdIcon_script
{
    public static string miniicon_url;
}
