/*
 * Stand-in for Baker.dll, the native library that the program's Export button calls. The real
 * library bakes the edge map of a GMT mesh into a PNG; that library and its file format can't be
 * had here, so this one reads the input file as plain bytes, takes the step between neighbouring
 * bytes as the edge, and writes a size x size 8-bit grey PNG from it with threshold and contrast
 * applied. It is built into libBaker.so beside the program by src/EdgeBaker.csproj.
 */
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <png.h>

void BakeGMT(const char *input, const char *output, float threshold, float contrast, int size)
{
    FILE *file = fopen(input, "rb");
    if (!file)
        return;
    fseek(file, 0, SEEK_END);
    long n = ftell(file);
    fseek(file, 0, SEEK_SET);
    unsigned char *bytes = n > 0 ? malloc(n) : NULL;
    if (!bytes || fread(bytes, 1, n, file) != (size_t)n) {
        free(bytes);
        fclose(file);
        return;
    }
    fclose(file);

    unsigned char *pixels = malloc((size_t)size * size);
    for (long y = 0; y < size; y++) {
        for (long x = 0; x < size; x++) {
            long k = (y * size + x) % n;
            float e = fabsf((float)bytes[(k + 1) % n] - (float)bytes[k]) / 255.0f;
            float grey = 255.0f * e * 2.0f * contrast;
            pixels[y * size + x] = e < threshold ? 0 : (unsigned char)(grey > 255.0f ? 255.0f : grey);
        }
    }

    png_image image;
    memset(&image, 0, sizeof image);
    image.version = PNG_IMAGE_VERSION;
    image.width = size;
    image.height = size;
    image.format = PNG_FORMAT_GRAY;
    png_image_write_to_file(&image, output, 0, pixels, 0, NULL);
    free(pixels);
    free(bytes);
}
