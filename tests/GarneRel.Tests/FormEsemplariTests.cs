/*
 * Opens the specimens form and checks that its aviary map picture box got an image.
 */
using GarneRel;

namespace GarneRel.Tests;

public class FormEsemplariTests : ConDatabase
{
    [Fact]
    public void SiApreConLaMappaDelleVoliereDaRisorsa()
    {
        using var form = new FormEsemplari();
        form.Show();

        Assert.NotNull(Controllo<PictureBox>(form, "picMappaVoliere").Image);
    }
}
