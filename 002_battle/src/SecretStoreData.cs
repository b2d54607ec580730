/// <summary>
/// What the magic secret store shows as a whole; IMagicSecretStoreView.UpdateView redraws the
/// store from it.
/// </summary>
public class SecretStoreData
{
}
