/*
 * Supports reading a multipart upload by hand. The helpers check that a request's content type is
 * multipart and extract its boundary with a length limit. They then tell each section's
 * Content-Disposition apart as either a plain form field or a file. The two dispositions checks
 * exclude each other for the same header: one requires that no file name is present, the other
 * that one is.
 */
using System;
using System.IO;
using Microsoft.Net.Http.Headers;

namespace LORVENIA.Devicecontroller.WebApp.Helpers
{
    /// <summary>
    /// Reads the parts of a streamed multipart/form-data upload.
    /// </summary>
    public static class MultipartRequestHelper
    {
        /// <summary>
        /// Content-Type: multipart/form-data; boundary="----WebKitFormBoundarymx2fSWqWSd0OxQqq"
        /// </summary>
        public static string GetBoundary(MediaTypeHeaderValue contentType, int lengthLimit)
        {
            // RemoveQuotes strips surrounding quotes. For example, a boundary of "\"--xyz\""
            // becomes --xyz.
            var boundary = HeaderUtilities.RemoveQuotes(contentType.Boundary).Value;

            // A missing or blank boundary makes the body unreadable, so it is rejected with
            // InvalidDataException.
            if (string.IsNullOrWhiteSpace(boundary))
            {
                throw new InvalidDataException("Missing content-type boundary.");
            }

            // Caps the boundary length. With a lengthLimit of 70, a 71-character boundary throws.
            if (boundary.Length > lengthLimit)
            {
                throw new InvalidDataException($"Multipart boundary length limit {lengthLimit} exceeded.");
            }

            return boundary;
        }

        public static bool IsMultipartContentType(string contentType)
        {
            // A case-insensitive substring test, so "Multipart/Form-Data; boundary=x" passes.
            return !string.IsNullOrEmpty(contentType)
                   && contentType.IndexOf("multipart/", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Content-Disposition: form-data; name="key";
        /// </summary>
        public static bool HasFormDataContentDisposition(ContentDispositionHeaderValue contentDisposition)
        {
            // A plain field: the type is form-data and neither filename nor filename* is set. A
            // null header gives false. StringSegment.Equals with a string compares ordinally, so
            // the type must be lowercase.
            return contentDisposition != null
                   && contentDisposition.DispositionType.Equals("form-data")
                   && string.IsNullOrEmpty(contentDisposition.FileName.Value)
                   && string.IsNullOrEmpty(contentDisposition.FileNameStar.Value);
        }

        /// <summary>
        /// Content-Disposition: form-data; name="myfile1"; filename="Misc 002.jpg"
        /// </summary>
        public static bool HasFileContentDisposition(ContentDispositionHeaderValue contentDisposition)
        {
            // A file part: the type is form-data and either filename or filename* is set.
            return contentDisposition != null
                   && contentDisposition.DispositionType.Equals("form-data")
                   && (!string.IsNullOrEmpty(contentDisposition.FileName.Value)
                       || !string.IsNullOrEmpty(contentDisposition.FileNameStar.Value));
        }
    }
}
