/*
 * Carries a character's face image path, full-body image path and XML data.
 */
namespace WelmeTix.Interfaces
{
    internal interface ISaveCharArgs
    {
        string FaceImagePath { get; set; }
        string FullBodyImagePath { get; set; }
        string CharDataXML { get; set; }
    }
}
