// Blank placeholder for the terminal's QML display of 480x272 pixels, which is not part of this code
// base: the screens set their page properties on it, it shows nothing.
import QtQuick 2.0

Item {
    width: 480
    height: 272
}
